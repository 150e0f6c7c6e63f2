// Stand-in for the Silverlight plug-in's part of the start: it creates App, raises Startup and shows
// the RootVisual page as text, then passes the user's actions, a line each, to the page:
//   type nameTextBox Anna | enter nameTextBox | check WPF | click Add employee
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace SilverlightApplication2 {
	public static class Plugin {
		public static void Main() {
			Run(Start(), Console.In);
		}

		public static Application Start() {
			Application app = new App();
			app.Start();
			Show(app.RootVisual);
			return app;
		}

		/// <summary>
		/// An exception from the page goes to Application.UnhandledException; unless handled it ends the start.
		/// </summary>
		public static void Run(Application app, TextReader input) {
			for (string line; (line = input.ReadLine()) != null; Show(app.RootVisual)) {
				try {
					if (!Act(app.RootVisual, line))
						Console.WriteLine("No control for: " + line);
				} catch (Exception e) {
					if (!app.Report(e))
						throw;
				}
			}
			app.End();
		}

		static bool Act(UIElement page, string line) {
			string[] words = line.Split(' ', 2);
			string name = words.Length > 1 ? words[1] : "", text = "";
			if (words[0] == "type") {
				string[] rest = name.Split(' ', 2);
				name = rest[0];
				text = rest.Length > 1 ? rest[1] : "";
			}
			foreach (UIElement e in All(page).Where(e => ((FrameworkElement)e).Name == name || (e as ContentControl)?.Content as string == name)) {
				switch (words[0], e) {
					case ("type", TextBox box):
						box.Text = text;
						return true;
					case ("enter", TextBox box):
						box.Press(Key.Enter);
						return true;
					case ("check", RadioButton radio):
						radio.IsChecked = true;
						return true;
					case ("click", Button button):
						button.OnClick();
						return true;
				}
			}
			return false;
		}

		static IEnumerable<UIElement> All(UIElement e) {
			IEnumerable<UIElement> children = e is Panel p ? p.Children : e is ContentControl { Content: UIElement c } ? new[] { c } : new UIElement[0];
			return children.SelectMany(All).Prepend(e);
		}

		static void Show(UIElement page) {
			foreach (UIElement e in All(page)) {
				if (e is TextBox box)
					Console.WriteLine(box.Name + ": [" + box.Text + "]");
				else if (e is RadioButton radio)
					Console.WriteLine((radio.IsChecked ? "(o) " : "( ) ") + radio.Content);
				else if (e is Button button)
					Console.WriteLine("<" + button.Content + ">");
				else if (e is RadTreeView tree)
					foreach (string item in tree.VisibleItems())
						Console.WriteLine(item);
			}
			Console.WriteLine();
		}
	}
}
