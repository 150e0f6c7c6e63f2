// Stand-in for the Silverlight runtime, which does not run here: only the members that src/ and
// its views use. LoadComponent reads the embedded XAML that its URI names onto the component.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Linq;

namespace System.Windows {
	public class DependencyObject {
	}

	public class UIElement : DependencyObject {
	}

	public class FrameworkElement : UIElement {
		internal Dictionary<string, object> Names = new Dictionary<string, object>();
		public string Name { get; set; }
		public Panel Parent { get; internal set; }
		public ResourceDictionary Resources { get; } = new ResourceDictionary();

		public object FindName(string name) {
			return Names.TryGetValue(name, out object o) ? o : null;
		}
	}

	public class ResourceDictionary : Dictionary<object, object> {
	}

	public class RoutedEventArgs : EventArgs {
	}

	public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

	public class StartupEventArgs : EventArgs {
	}

	public class ApplicationUnhandledExceptionEventArgs : EventArgs {
		public ApplicationUnhandledExceptionEventArgs(Exception e) {
			ExceptionObject = e;
		}

		public Exception ExceptionObject { get; private set; }
		public bool Handled { get; set; }
	}

	public class Deployment {
		public static Deployment Current { get; } = new Deployment();
		public Dispatcher Dispatcher { get; } = new Dispatcher();
	}

	public class Application {
		static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

		public Application() {
			Current = this;
		}

		public static Application Current { get; private set; }
		public UIElement RootVisual { get; set; }
		public event EventHandler<StartupEventArgs> Startup;
		public event EventHandler Exit;
		public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

		internal void Start() {
			Startup?.Invoke(this, new StartupEventArgs());
		}

		internal void End() {
			Exit?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises UnhandledException and tells whether a handler marked the exception handled.
		/// </summary>
		internal bool Report(Exception e) {
			ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(e);
			UnhandledException?.Invoke(this, args);
			return args.Handled;
		}

		/// <summary>
		/// "/Assembly;component/File.xaml" names the resource File.xaml embedded in Assembly.
		/// </summary>
		public static void LoadComponent(object component, Uri resourceLocator) {
			string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
			using (Stream s = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
				Fill(component, XElement.Load(s), component as FrameworkElement);
		}

		static object Create(XElement x, FrameworkElement root) {
			string ns = x.Name.NamespaceName;
			ns = ns.StartsWith("clr-namespace:") ? ns.Substring(14).Split(';')[0] : "System.Windows.Controls";
			// Types are looked up only in this stub's assembly, under a clr-namespace mapping or
			// else System.Windows.Controls; Silverlight's XAML parser also resolves types from
			// other assemblies and XML namespace mappings.
			object o = Activator.CreateInstance(typeof(Application).Assembly.GetType(ns + "." + x.Name.LocalName, true));
			Fill(o, x, root);
			return o;
		}

		/// <summary>
		/// Sets the attributes on o, wires its events to the root's methods and adds its children.
		/// </summary>
		static void Fill(object o, XElement x, FrameworkElement root) {
			foreach (XAttribute a in x.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.Namespace != X)) {
				string value = a.Value;
				EventInfo e = o.GetType().GetEvent(a.Name.LocalName);
				if (e != null)
					e.AddEventHandler(o, Delegate.CreateDelegate(e.EventHandlerType, root, value));
				else
					o.GetType().GetProperty(a.Name.LocalName).SetValue(o,
						value.StartsWith("{StaticResource ") ? root.Resources[value.Substring(16).TrimEnd('}')]
						: value.StartsWith("{Binding ") ? new Binding(value.Substring(9).TrimEnd('}')) : value);
			}
			string name = (string)x.Attribute(X + "Name");
			if (name != null) {
				((FrameworkElement)o).Name = name;
				root.Names[name] = o;
			}
			foreach (XElement c in x.Elements()) {
				string[] dotted = c.Name.LocalName.Split('.');
				if (dotted.Length == 2) {
					PropertyInfo p = o.GetType().GetProperty(dotted[1]);
					foreach (XElement item in c.Elements()) {
						if (p.GetValue(o) is IDictionary d)
							d.Add((string)item.Attribute(X + "Key"), Create(item, root));
						else
							p.SetValue(o, Create(item, root));
					}
				} else if (o is Panel panel) {
					FrameworkElement child = (FrameworkElement)Create(c, root);
					child.Parent = panel;
					panel.Children.Add(child);
				} else {
					((ContentControl)o).Content = Create(c, root);
				}
			}
		}
	}
}

namespace System.Windows.Threading {
	public class Dispatcher {
		/// <summary>
		/// Runs the action at once on the calling thread, before BeginInvoke returns; Silverlight's
		/// Dispatcher queues it to run later on the UI thread.
		/// </summary>
		public void BeginInvoke(Action a) {
			a();
		}
	}
}

namespace System.Windows.Data {
	public class Binding {
		public Binding(string path) {
			Path = path;
		}

		public string Path { get; private set; }
	}
}

namespace System.Windows.Browser {
	public static class HtmlPage {
		public static HtmlWindow Window { get; } = new HtmlWindow();
	}

	/// <summary>
	/// Stands for the hosting page's script engine: the script is written to standard error, as a
	/// browser's error console would show it.
	/// </summary>
	public class HtmlWindow {
		/// <summary>
		/// Writes the script to standard error and returns null without running it; Silverlight's
		/// HtmlWindow.Eval evaluates it in the hosting browser and returns its result.
		/// </summary>
		public object Eval(string code) {
			Console.Error.WriteLine(code);
			return null;
		}
	}
}

namespace System.Windows.Input {
	public enum Key {
		Enter
	}

	public class KeyEventArgs : RoutedEventArgs {
		public Key Key { get; internal set; }
	}

	public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}

namespace System.Windows.Ink {
}

namespace System.Windows.Media.Animation {
}

namespace System.Windows.Controls {
	public class Control : FrameworkElement {
	}

	public class ContentControl : Control {
		public object Content { get; set; }
	}

	public class UserControl : ContentControl {
	}

	public class Panel : FrameworkElement {
		public List<UIElement> Children { get; } = new List<UIElement>();
	}

	public class Grid : Panel {
	}

	public class StackPanel : Panel {
	}

	public class TextBox : Control {
		public string Text { get; set; } = "";
		public event KeyEventHandler KeyDown;

		internal void Press(Key key) {
			KeyDown?.Invoke(this, new KeyEventArgs { Key = key });
		}
	}

	public class Button : ContentControl {
		public event RoutedEventHandler Click;

		internal void OnClick() {
			Click?.Invoke(this, new RoutedEventArgs());
		}
	}

	/// <summary>
	/// Checking one unchecks the other radio buttons of its panel.
	/// </summary>
	public class RadioButton : ContentControl {
		bool isChecked;
		public event RoutedEventHandler Checked;

		public bool IsChecked {
			get { return isChecked; }
			set {
				if (isChecked == value)
					return;
				isChecked = value;
				if (!value)
					return;
				foreach (RadioButton r in Parent.Children.OfType<RadioButton>().Where(r => r != this))
					r.IsChecked = false;
				Checked?.Invoke(this, new RoutedEventArgs());
			}
		}
	}
}
