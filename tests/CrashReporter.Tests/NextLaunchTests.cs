/*
 * These tests drive the launch after a crash. CrashedSession runs two Initialize calls from
 * AppFixture. The first builds a session whose log holds an exception and whose process id matches
 * a dump file. The second acts as the next launch, with the user's preference, contact permission
 * and a stored email set. ShowLastRun then calls ShowErrorMessageLastRun on the fixture's UI
 * thread, with the console redirected to answer the dialog. It waits until the input is used up
 * and a condition on files or settings holds. Because the reporter's settings are shared by all
 * tests, tests that change the preference set it back to ASK.
 */
using System;
using System.IO;
using System.Threading;
using CrashReporter;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Xunit;

namespace CrashReporter.Tests
{
    /// <summary>
    /// The launch after a crash: ShowErrorMessageLastRun on the UI thread, as an app calls it, and
    /// the crash dialog answered through the console.
    /// </summary>
    [Collection("App")]
    public class NextLaunchTests
    {
        /// <summary>
        /// The shared fixture; only its UI thread is used here, to post ShowErrorMessageLastRun.
        /// </summary>
        private readonly AppFixture app;
        private readonly CRHandler handler = CRHandler.Instance;

        /// <summary>
        /// Each test gets a new host window for the dialog, with an empty StackPanel as content.
        /// </summary>
        public NextLaunchTests(AppFixture app)
        {
            this.app = app;
            CRDialog.hostWindow = new Window { Content = new StackPanel() };
        }

        /// <summary>
        /// The sent copy of the session's log, numbered _000001, in the CRLogs folder of the local
        /// cache; tests wait for it to appear as the sign that a send ran.
        /// </summary>
        private static string SentLog(string session)
        {
            return Path.Combine(AppFixture.LocalCache, Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLogsFolder], AppFixture.LogName(session) + "_000001.log");
        }

        /// <summary>
        /// A session that crashed, as the crash leaves it: its log holds the exception, WER's dump
        /// of its process is in the crash dump folder, and its ids are the last ones. Then the
        /// next launch initializes, with the user's choices given.
        /// </summary>
        private static string CrashedSession(USER_PREFERENCES preference, bool contactPermission, string locale = "en-US", bool silentSend = false, bool noticeShown = false)
        {
            // This first Initialize makes the session that will crash; its log receives the
            // exception below.
            string session = AppFixture.Initialize();
            FileUtils.AppendException(new InvalidOperationException("crash before the dialog"));
            UserSetting.CreateCRLocalSetting(AppFixture.Key(Constant.SessionSetting.LastCRSessionId), session);
            // The process id 4242 must match the number in the dump's file name, so that the next
            // launch finds a dump for the last process.
            UserSetting.CreateCRLocalSetting(AppFixture.Key(Constant.SessionSetting.LastProcessId), "4242");
            File.WriteAllBytes(Path.Combine(AppFixture.CrashLogs, Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRCrashDumpFolderName],
                PackageInfo.DisplayName + ".exe.4242.dmp"), new byte[] { 1, 2, 3 });

            // The second Initialize is the next launch, which takes the locale and the silent send
            // and notice flags.
            AppFixture.Initialize(locale, silentSend, noticeShown);
            // SetCRUserPreferences may return false when silentSend is set, so the assert only
            // requires success otherwise.
            Assert.True(CRHandler.Instance.SetCRUserPreferences(preference) || silentSend);
            UserSetting.CreateCRLocalSetting(AppFixture.Key(Constant.UserSetting.ContactPermission), contactPermission);
            UserSetting.CreateCRLocalSetting(AppFixture.Key(Constant.UserSetting.EmailId), "stored@example.com");
            return session;
        }

        /// <summary>
        /// Runs ShowErrorMessageLastRun on the UI thread with the console input given, until all
        /// of it is read, the UI thread has run what the call left it and done holds; returns what
        /// the console showed. No exception may reach the app.
        /// </summary>
        private string ShowLastRun(string input, Func<bool> done)
        {
            // The reader feeds the dialog's console prompts line by line; Peek returning -1 later
            // shows that every answer was consumed.
            var reader = new StringReader(input);
            var output = new StringWriter();
            var settled = new ManualResetEventSlim();
            Exception raised = null;
            // A handled UnhandledException is recorded instead of ending the app, so the test
            // fails at the Assert.Null below rather than crashing the host.
            Microsoft.UI.Xaml.UnhandledExceptionEventHandler record = (sender, e) =>
            {
                raised = e.Exception;
                e.Handled = true;
            };
            // Console streams are process-wide, so the originals are restored in finally even when
            // the wait fails.
            TextReader consoleIn = Console.In;
            TextWriter consoleOut = Console.Out;
            Console.SetIn(reader);
            Console.SetOut(output);
            Application.Current.UnhandledException += record;
            try
            {
                app.UIThread.Post(_ =>
                {
                    handler.ShowErrorMessageLastRun();
                    // Posting to the same context queues settled behind the work
                    // ShowErrorMessageLastRun posted before returning, so settled shows the UI
                    // thread has run it.
                    SynchronizationContext.Current.Post(__ => settled.Set(), null);
                }, null);
                // Waits up to 20 seconds; on timeout the console output becomes the failure
                // message.
                Assert.True(SpinWait.SpinUntil(() => -1 == reader.Peek() && settled.IsSet && done(), 20000), output.ToString());
            }
            finally
            {
                Application.Current.UnhandledException -= record;
                Console.SetIn(consoleIn);
                Console.SetOut(consoleOut);
            }
            Assert.Null(raised);
            return output.ToString();
        }

        /// <summary>
        /// Removes every file of the session from the CRLogs folder, so that later tests do not
        /// find this session's sent files in the shared cache.
        /// </summary>
        private static void DeleteSent(string session)
        {
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(SentLog(session)), AppFixture.LogName(session) + "*"))
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AskShowsTheDialogAndSendKeepsCommentEmailAndChoicesAfterAnInvalidEmail()
        {
            // The ASK preference makes the dialog appear; contact permission starts false and
            // becomes true only through the "y" answer below.
            string session = CrashedSession(USER_PREFERENCES.ASK, false);
            Assert.Equal(session, handler.GetLastCrashSessionId());

            // The first round gives a comment, permission "y" and an invalid email, so the dialog
            // shows again. The second round leaves the comment empty and gives a valid email, yet
            // the log holds the first comment.
            string output = ShowLastRun(
                "it crashed when I saved\ny\nnot-an-email\nn\nn\nSend Report\n\n" +
                "\nn\nuser@example.com\nn\nn\nSend Report\n",
                () => File.Exists(SentLog(session)));

            Assert.Contains("=== Crash Test App has stopped working ===", output);
            Assert.Contains("Crash Test App ran into a problem and had to close.", output);
            Assert.Contains("[link 2] Privacy policy <http://www.crash-terms.example/go/cr_terms>", output);
            Assert.Contains("[button 4] Send Report", output);
            Assert.Contains("Please enter a valid email address.", output);
            // Splitting on the header gives one more part than there are headers, so 2 means the
            // dialog was shown exactly twice.
            Assert.Equal(2, output.Split("=== Crash Test App has stopped working ===").Length - 1);

            string log = File.ReadAllText(SentLog(session));
            Assert.Contains("user@example.com", log);
            Assert.Contains("it crashed when I saved", log);
            Assert.Contains("crash before the dialog", log);
            Assert.True(UserSetting.GetCRLocalSetting<bool>(AppFixture.Key(Constant.UserSetting.ContactPermission)));
            Assert.Equal("user@example.com", UserSetting.GetCRLocalSetting<string>(AppFixture.Key(Constant.UserSetting.EmailId)));
            Assert.True(UserSetting.GetCRLocalSetting<bool>(AppFixture.Key(Constant.UserSetting.LastSendStatus)));
            Assert.Equal(USER_PREFERENCES.ASK, handler.GetCRUserPreferences());
            DeleteSent(session);
        }

        [Fact]
        public void DontSendDeletesTheSessionFolderWithALongNameCutAndTheRegionsPrivacyLink()
        {
            // With locale de-AT, the privacy link gets the _de suffix checked below.
            string session = CrashedSession(USER_PREFERENCES.ASK, false, "de-AT");
            Assert.True(handler.SetCRDisplayName(new string('L', 45)));
            string folder = Path.Combine(AppFixture.CrashLogs, session);

            string output = ShowLastRun("\nn\nn\nn\nDon't Send\n", () => !Directory.Exists(folder));

            // A 45-character display name is shown as 37 characters plus "...", 40 characters in
            // all.
            Assert.Contains("=== " + new string('L', 37) + "... has stopped working ===", output);
            Assert.Contains("<http://www.crash-terms.example/go/cr_terms_de>", output);
            // Don't Send replaces the stored last session id, so the crashed session is no longer
            // the last one.
            Assert.NotEqual(session, UserSetting.GetCRLocalSetting<string>(AppFixture.Key(Constant.SessionSetting.LastCRSessionId)));
            // A locale without a region gets the link without a suffix.
            Assert.Equal("http://www.crash-terms.example/go/cr_terms", new CRDialog("de", "App").PrivacyPolicyLink);
        }

        [Fact]
        public void LearnMoreOpensTheSessionFolderAndDontAskStoresNever()
        {
            // Contact permission true makes the dialog show the stored email as text.
            string session = CrashedSession(USER_PREFERENCES.ASK, true);

            // "See what the report contains" opens the session folder and the dialog returns; the
            // second round ends with Don't Ask Again, which the wait detects as the NEVER
            // preference.
            string output = ShowLastRun("\nn\n\nn\nn\nSee what the report contains\n\nn\n\nn\nn\nDon't Send and Don't Ask Again\n",
                () => USER_PREFERENCES.NEVER == handler.GetCRUserPreferences());

            Assert.Contains("[text] stored@example.com", output);
            Assert.Contains("Opened folder: " + Path.Combine(AppFixture.CrashLogs, session), output);
            Assert.True(Directory.Exists(Path.Combine(AppFixture.CrashLogs, session)));
            // Sets ASK again, because the preference is shared with later tests.
            Assert.True(handler.SetCRUserPreferences(USER_PREFERENCES.ASK));
        }

        [Fact]
        public void AlwaysAndSilentSendSendUnaskedWithTheEmailOnlyWithContactPermission()
        {
            string always = CrashedSession(USER_PREFERENCES.ALWAYS, true);
            // ALWAYS sends without a dialog; with contact permission true the stored email goes
            // into the log.
            string output = ShowLastRun(string.Empty, () => File.Exists(SentLog(always)));
            Assert.DoesNotContain("===", output);
            Assert.Contains("stored@example.com", File.ReadAllText(SentLog(always)));
            DeleteSent(always);

            // Silent send with the notice shown also sends unasked, but with contact permission
            // false the stored email stays out of the log.
            string silent = CrashedSession(USER_PREFERENCES.ASK, false, "en-US", true, true);
            output = ShowLastRun(string.Empty, () => File.Exists(SentLog(silent)));
            Assert.DoesNotContain("===", output);
            Assert.DoesNotContain("stored@example.com", File.ReadAllText(SentLog(silent)));
            DeleteSent(silent);
        }

        [Fact]
        public void ASessionWhoseLogIsNotAtItsNameIsSkipped()
        {
            string session = CrashedSession(USER_PREFERENCES.ALWAYS, false);
            // Renaming the log away from uwplog_<machine>_<session>.log makes the session skipped:
            // nothing is sent and the renamed file stays.
            string otherLog = Path.Combine(AppFixture.CrashLogs, session, "uwplog_other.log");
            File.Move(AppFixture.SessionLog(session), otherLog);
            ShowLastRun(string.Empty, () => true);
            Assert.True(File.Exists(otherLog));
            Assert.False(File.Exists(SentLog(session)));
            Assert.True(handler.SetCRUserPreferences(USER_PREFERENCES.ASK));
        }

        [Fact]
        public void NeverDeletesTheSessionFolderWithoutAsking()
        {
            string session = CrashedSession(USER_PREFERENCES.NEVER, false);
            // NEVER removes the crashed session's folder with no dialog shown.
            string output = ShowLastRun(string.Empty, () => !Directory.Exists(Path.Combine(AppFixture.CrashLogs, session)));
            Assert.DoesNotContain("===", output);
            Assert.True(handler.SetCRUserPreferences(USER_PREFERENCES.ASK));
        }

        [Fact]
        public void NoDumpResetsTheIdsAndFirstRunRecordsThem()
        {
            CrashedSession(USER_PREFERENCES.ASK, false);
            // Without the dump for process 4242 no dialog shows, and the current session id is
            // recorded as the last one.
            File.Delete(Path.Combine(AppFixture.CrashLogs, Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRCrashDumpFolderName],
                PackageInfo.DisplayName + ".exe.4242.dmp"));
            string current = handler.GetCRSessionId();
            string output = ShowLastRun(string.Empty, () => current == UserSetting.GetCRLocalSetting<string>(AppFixture.Key(Constant.SessionSetting.LastCRSessionId)));
            Assert.DoesNotContain("===", output);

            UserSetting.DeleteCRLocalSetting(AppFixture.Key(Constant.SessionSetting.LastCRSessionId));
            UserSetting.DeleteCRLocalSetting(AppFixture.Key(Constant.SessionSetting.LastProcessId));
            // The first run records the session id, then the process id.
            ShowLastRun(string.Empty, () => null != UserSetting.GetCRLocalSetting<string>(AppFixture.Key(Constant.SessionSetting.LastProcessId)));
            Assert.Equal(current, UserSetting.GetCRLocalSetting<string>(AppFixture.Key(Constant.SessionSetting.LastCRSessionId)));
            Assert.Equal(Environment.ProcessId.ToString(), UserSetting.GetCRLocalSetting<string>(AppFixture.Key(Constant.SessionSetting.LastProcessId)));
        }
    }
}
