using System;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;

namespace CrashReporter.Example
{
    /// <summary>
    /// The example host app: a minimal WinUI app that links the crash reporter. Its window has a
    /// Crash button, whose click handler throws, and a Close button.
    /// Arguments: [locale] [HB session id] [silent send] [notice shown], by default en-US, empty,
    /// false, false.
    /// </summary>
    public class App : Application
    {
        private Window mainWindow;

        public static void Main()
        {
            Start(_ => new App());
        }

        protected override void OnLaunched(LaunchActivatedEventArgs args)
        {
            string[] arguments = Environment.GetCommandLineArgs();
            string locale = 1 < arguments.Length ? arguments[1] : "en-US";
            string hbSessionId = 2 < arguments.Length ? arguments[2] : string.Empty;
            bool silentSend = 3 < arguments.Length && bool.Parse(arguments[3]);
            bool noticeShown = 4 < arguments.Length && bool.Parse(arguments[4]);

            string sessionId = CRHandler.Instance.CrashReporterInitialize(locale, hbSessionId, silentSend, noticeShown);
            ERROR_CR error = CRHandler.Instance.GetCRLastError();
            Console.WriteLine(ERROR_CR.ERROR_CR_SUCCESS == error ? "Crash reporter session: " + sessionId : "Crash reporter error: " + error);

            var crashButton = new Button { Content = "Crash" };
            crashButton.Click += (sender, e) => throw new InvalidOperationException("The Crash button was pressed.");
            var closeButton = new Button { Content = "Close" };
            closeButton.Click += (sender, e) => Exit();
            var buttons = new StackPanel();
            buttons.Children.Add(crashButton);
            buttons.Children.Add(closeButton);

            mainWindow = new Window { Content = buttons };
            CRDialog.hostWindow = mainWindow;
            mainWindow.Activate();
            CRHandler.Instance.ShowErrorMessageLastRun();
        }
    }
}
