/*
 * Runs the Silverlight application. It loads App.xaml once and shows MainPage at startup. When no
 * debugger is attached, it marks each unhandled exception as handled and passes its message and
 * stack trace to the host page as a JavaScript error.
 */
using System;
using System.Windows;
using System.Windows.Browser;

namespace SilverlightApplication2 {
	public class App : Application {
		bool _contentLoaded;

		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		public void InitializeComponent() {
			if (_contentLoaded)
				return;
			_contentLoaded = true;
			Application.LoadComponent(this, new System.Uri("/SilverlightApplication2;component/App.xaml", System.UriKind.Relative));
		}

		public App() {
			this.Startup += this.Application_Startup;
			this.Exit += this.Application_Exit;
			this.UnhandledException += this.Application_UnhandledException;

			InitializeComponent();
		}

		private void Application_Startup(object sender, StartupEventArgs e) {
			this.RootVisual = new MainPage();
		}

		private void Application_Exit(object sender, EventArgs e) {
		}

		private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e) {
			if (!System.Diagnostics.Debugger.IsAttached) {
				e.Handled = true;
				// The report is queued on the dispatcher so it runs after this handler has
				// returned.
				Deployment.Current.Dispatcher.BeginInvoke(() => ReportErrorToDOM(e));
			}
		}

		private void ReportErrorToDOM(ApplicationUnhandledExceptionEventArgs e) {
			try {
				string errorMsg = e.ExceptionObject.Message + e.ExceptionObject.StackTrace;
				// Double quotes become single quotes and CRLF becomes the two characters backslash
				// and n. This lets the text sit inside the double-quoted JavaScript string literal
				// built below.
				errorMsg = errorMsg.Replace('"', '\'').Replace("\r\n", @"\n");

				System.Windows.Browser.HtmlPage.Window.Eval("throw new Error(\"Unhandled Error in Silverlight Application " + errorMsg + "\");");
			} catch (Exception) {
			}
		}
	}
}
