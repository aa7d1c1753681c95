/*
 * Drives the shared crash-reporter handler the way an app would, then checks each call's effect in
 * the session log XML, in local settings, in the custom data file or in the handler's last error
 * code. Each test starts a fresh session through AppFixture.Initialize, which returns the new
 * session id. The handler is one instance for all tests, so its last error and preference state
 * carry over between them, and several tests put back what they change. The "App" collection keeps
 * these tests from running in parallel with each other.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using CrashReporter;
using Microsoft.UI.Xaml;
using Xunit;

namespace CrashReporter.Tests
{
    /// <summary>
    /// The session jobs, through CRHandler as an app calls it.
    /// </summary>
    [Collection("App")]
    public class SessionJobsTests
    {
        /// <summary>
        /// Supplies the UI thread that the crash test posts a throwing callback to.
        /// </summary>
        private readonly AppFixture app;
        /// <summary>
        /// Singleton shared by every test, so GetCRLastError reports the most recent call made by
        /// any test.
        /// </summary>
        private readonly CRHandler handler = CRHandler.Instance;

        public SessionJobsTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Reloads the log file from disk on every call, so it sees the latest write, and returns
        /// the root's System child.
        /// </summary>
        private static XElement SystemElement(string session)
        {
            return XDocument.Load(AppFixture.SessionLog(session)).Root.Element(Constant.SystemTagDictionary[Constant.SystemTag.System]);
        }

        /// <summary>
        /// A missing System element or language attribute throws here, which fails the calling
        /// test.
        /// </summary>
        private static string LanguageOf(string session)
        {
            return SystemElement(session).Attribute(Constant.SystemTagDictionary[Constant.SystemTag.ApplicationLanguage]).Value;
        }

        [Fact]
        public void InitializeCreatesTheSessionLogAndHonoursOptOutsAndLocale()
        {
            string session = AppFixture.Initialize();
            Assert.Equal(ERROR_CR.ERROR_CR_SUCCESS, handler.GetCRLastError());
            Assert.True(Utils.IsGUID(session));
            Assert.Equal("en-US", LanguageOf(session));

            // The machine GUID is captured so the next Initialize can be shown to keep it while
            // issuing a different session id.
            string machine = UserSetting.GetCRLocalSetting<string>(AppFixture.Key(Constant.UserSetting.MachineGuid));
            string second = AppFixture.Initialize();
            Assert.NotEqual(session, second);
            Assert.Equal(machine, UserSetting.GetCRLocalSetting<string>(AppFixture.Key(Constant.UserSetting.MachineGuid)));

            // The product setting key is display name and version joined by ';'. Initialize leaves
            // it at "1", and "0" makes the next Initialize report ERROR_CR_OPTED_OUT. It is set
            // back to "1" at once so later Initialize calls succeed.
            string product = PackageInfo.DisplayName + ";" + PackageInfo.Version;
            Assert.Equal("1", UserSetting.GetCRLocalSetting<string>(product));
            UserSetting.CreateCRLocalSetting(product, "0");
            AppFixture.Initialize();
            Assert.Equal(ERROR_CR.ERROR_CR_OPTED_OUT, handler.GetCRLastError());
            UserSetting.CreateCRLocalSetting(product, "1");

            // A NEVER preference makes Initialize report a user opt-out. The preference is then
            // put back to ASK for the following steps.
            Assert.True(handler.SetCRUserPreferences(USER_PREFERENCES.NEVER));
            AppFixture.Initialize();
            Assert.Equal(ERROR_CR.ERROR_CR_USER_OPTED_OUT, handler.GetCRLastError());
            Assert.True(handler.SetCRUserPreferences(USER_PREFERENCES.ASK));

            // An unsupported locale makes Initialize return null rather than a session id.
            Assert.Null(AppFixture.Initialize("xx-YY"));
            Assert.Equal(ERROR_CR.ERROR_CR_LOCALE_NOT_SUPPORTED, handler.GetCRLastError());
        }

        [Fact]
        public void UnhandledAndUnobservedExceptionsAreWrittenToTheSessionLog()
        {
            string session = AppFixture.Initialize();

            var raised = new ManualResetEventSlim();
            // Marking the exception handled keeps the app alive. The set event lets the test read
            // the log only after the event has fired.
            Microsoft.UI.Xaml.UnhandledExceptionEventHandler markHandled = (sender, e) =>
            {
                e.Handled = true;
                raised.Set();
            };
            Application.Current.UnhandledException += markHandled;
            // Posting to the UI thread lets the exception escape to the application's
            // unhandled-exception event. The inner exception shows that causes are logged as well
            // as the outer message.
            app.UIThread.Post(_ => throw new InvalidOperationException("ui failure", new ArgumentException("ui cause")), null);
            Assert.True(raised.Wait(10000));
            Application.Current.UnhandledException -= markHandled;

            string log = File.ReadAllText(AppFixture.SessionLog(session));
            Assert.Contains("ui failure", log);
            Assert.Contains("ui cause", log);

            // An unobserved task exception only surfaces when the faulted task is finalized, so
            // this forces collection and finalization up to 50 times until the cause text reaches
            // the log.
            for (int attempt = 0; attempt < 50 && !File.ReadAllText(AppFixture.SessionLog(session)).Contains("task cause"); attempt++)
            {
                LeaveFaultedTask();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            // The last Exception element is the newest crash, and ToString includes its nested
            // cause text.
            XElement crash = XDocument.Load(AppFixture.SessionLog(session)).Root.Elements(Constant.CrashReportTagDictionary[Constant.CrashReportTag.Exception]).Last();
            Assert.Contains("task failure", crash.ToString());
            Assert.Contains("task cause", crash.ToString());
            // The LastCRSessionId setting records the session that crashed.
            Assert.Equal(session, UserSetting.GetCRLocalSetting<string>(AppFixture.Key(Constant.SessionSetting.LastCRSessionId)));
        }

        /// <summary>
        /// NoInlining keeps the faulted task from staying reachable through the caller's frame, so
        /// GC can collect it. ContinueWith waits for completion without reading the task's
        /// Exception, so the fault stays unobserved. Wait does not throw because the continuation
        /// itself succeeds.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void LeaveFaultedTask()
        {
            Task.Run(() => throw new InvalidOperationException("task failure", new ArgumentException("task cause"))).ContinueWith(_ => { }).Wait();
        }

        [Fact]
        public void CustomDataIsAppendedCappedAndBadLengthRefused()
        {
            string session = AppFixture.Initialize();
            // The custom data file sits in the local cache folder, named by session id plus the
            // custom-file extension.
            string customFile = Path.Combine(Windows.Storage.ApplicationData.Current.LocalCacheFolder.Path,
                session + Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRCustomFileExtension]);

            // The length argument truncates the data. Here "first;second" with length 6 stores
            // "first;", and the next 5000 x's are kept only up to 4096, giving 4102 characters in
            // all.
            Assert.True(handler.AddCRCustomData("first;second", 6));
            Assert.True(handler.AddCRCustomData(new string('x', 5000), 5000));
            Assert.Equal("first;" + new string('x', 4096), File.ReadAllText(customFile));

            // Whitespace-only data and a zero length are both refused with ERROR_CR_CD_BAD_LENGTH.
            Assert.False(handler.AddCRCustomData(" ", 1));
            Assert.Equal(ERROR_CR.ERROR_CR_CD_BAD_LENGTH, handler.GetCRLastError());
            Assert.False(handler.AddCRCustomData("data", 0));
            Assert.Equal(ERROR_CR.ERROR_CR_CD_BAD_LENGTH, handler.GetCRLastError());
        }

        [Fact]
        public void DisplayNameSessionIdAndLocaleChangeAtRunTime()
        {
            string session = AppFixture.Initialize();

            // The name is trimmed and then capped. 62 characters trim to 60 n's, and the cap
            // leaves 50.
            Assert.True(handler.SetCRDisplayName("  " + new string('n', 60)));
            Assert.Equal(new string('n', 50), handler.ApplicationDisplayName);

            // The id is trimmed and written into the session log, under an element named by the
            // lowercased setting key.
            Assert.True(handler.SetCRHighbeamSessionId(" hb-session-7 "));
            XElement root = XDocument.Load(AppFixture.SessionLog(session)).Root;
            Assert.Equal("hb-session-7", root.Element(AppFixture.Key(Constant.UserSetting.HighbeamSessionId).ToLower()).Value);

            // de-AT is not taken as is; the log records de-DE.
            Assert.True(handler.SetCRLocale("de-AT"));
            Assert.Equal("de-DE", LanguageOf(session));

            // A failed locale change leaves both the log and ApplicationLocale at the previous
            // de-DE.
            Assert.False(handler.SetCRLocale("xx-YY"));
            Assert.Equal(ERROR_CR.ERROR_CR_LOCALE_NOT_SUPPORTED, handler.GetCRLastError());
            Assert.Equal("de-DE", LanguageOf(session));
            Assert.Equal("de-DE", handler.ApplicationLocale);
        }

        [Fact]
        public void UserPreferencesReadBackAndAreLockedBySilentSendWithNotice()
        {
            AppFixture.Initialize();
            // Each of the three preferences round-trips through set and get.
            foreach (USER_PREFERENCES preference in new[] { USER_PREFERENCES.NEVER, USER_PREFERENCES.ASK, USER_PREFERENCES.ALWAYS })
            {
                Assert.True(handler.SetCRUserPreferences(preference));
                Assert.Equal(preference, handler.GetCRUserPreferences());
            }

            // With both extra flags true, the preference is held at ALWAYS, and setting NEVER
            // fails with ERROR_CR_PRODUCT_SET_ALWAYS.
            AppFixture.Initialize("en-US", true, true);
            Assert.False(handler.SetCRUserPreferences(USER_PREFERENCES.NEVER));
            Assert.Equal(ERROR_CR.ERROR_CR_PRODUCT_SET_ALWAYS, handler.GetCRLastError());
            Assert.Equal(USER_PREFERENCES.ALWAYS, handler.GetCRUserPreferences());

            // A plain Initialize lifts that lock, so ASK can be restored for the other tests.
            AppFixture.Initialize();
            Assert.True(handler.SetCRUserPreferences(USER_PREFERENCES.ASK));
        }

        [Fact]
        public void CallsAreRefusedBeforeInitAndClearResetsTheChoices()
        {
            string session = AppFixture.Initialize();
            Assert.Equal(session, handler.GetCRSessionId());
            Assert.Null(handler.GetLastCrashSessionId());

            // The initialized flag is cleared directly. Each call then fails with
            // ERROR_CR_NOT_INITIALIZED and returns null, false or ERROR. The finally block
            // restores the flag even when an assert fails, so later tests still see an initialized
            // handler.
            handler.IsCrashReporterInitialized = false;
            try
            {
                Assert.Null(handler.GetCRSessionId());
                Assert.Equal(ERROR_CR.ERROR_CR_NOT_INITIALIZED, handler.GetCRLastError());
                Assert.Null(handler.GetLastCrashSessionId());
                Assert.Equal(ERROR_CR.ERROR_CR_NOT_INITIALIZED, handler.GetCRLastError());
                Assert.False(handler.AddCRCustomData("data", 4));
                Assert.Equal(ERROR_CR.ERROR_CR_NOT_INITIALIZED, handler.GetCRLastError());
                Assert.False(handler.SetCRLocale("de-DE"));
                Assert.Equal(ERROR_CR.ERROR_CR_NOT_INITIALIZED, handler.GetCRLastError());
                Assert.Equal(USER_PREFERENCES.ERROR, handler.GetCRUserPreferences());
                Assert.Equal(ERROR_CR.ERROR_CR_NOT_INITIALIZED, handler.GetCRLastError());
                // This call returns nothing, so only the error code shows that it was refused.
                handler.ShowErrorMessageLastRun();
                Assert.Equal(ERROR_CR.ERROR_CR_NOT_INITIALIZED, handler.GetCRLastError());
            }
            finally
            {
                handler.IsCrashReporterInitialized = true;
            }

            // Contact permission, an email and NEVER are seeded so the clear can be seen.
            // ClearCRSetting resets all three, and the preference goes back to ASK.
            UserSetting.CreateCRLocalSetting(AppFixture.Key(Constant.UserSetting.ContactPermission), true);
            UserSetting.CreateCRLocalSetting(AppFixture.Key(Constant.UserSetting.EmailId), "user@example.com");
            Assert.True(handler.SetCRUserPreferences(USER_PREFERENCES.NEVER));
            Assert.True(handler.ClearCRSetting());
            Assert.Equal(ERROR_CR.ERROR_CR_SUCCESS, handler.GetCRLastError());
            Assert.False(UserSetting.GetCRLocalSetting<bool>(AppFixture.Key(Constant.UserSetting.ContactPermission)));
            Assert.Equal(string.Empty, UserSetting.GetCRLocalSetting<string>(Constant.UserTagDictionary[Constant.UserTag.EmailId]));
            Assert.Equal(USER_PREFERENCES.ASK, handler.GetCRUserPreferences());
        }

        [Fact]
        public async Task ConfigFileOverridesPackagedConfigAndDebugLogTurnsOnTraces()
        {
            AppFixture.Initialize();
            // CRAppService's trace is started by the background housekeeping.
            foreach (string trace in new[] { "CRHandler.txt", "FileUtils.txt", "CRAppService.txt" })
            {
                // Each trace file in the temp folder must appear within 10 seconds, which shows
                // that debug logging is on. The file name is the assertion message, so a failure
                // names the missing trace.
                Assert.True(SpinWait.SpinUntil(() => File.Exists(AppFixture.TempFile(trace)), 10000), trace);
            }

            string uploadUrl = Constant.CRConfigDictionary[Constant.CRConfig.UploadUrl];
            string configFile = AppFixture.TempFile("cr_uwp_client_config.cfg");
            // The config file in the temp folder overrides the upload URL with a loopback address.
            Assert.StartsWith("http://127.0.0.1:", (await FileUtils.GetConfigFileMap())[uploadUrl]);

            // Moving the file aside makes GetConfigFileMap fall back to the packaged config. The
            // finally block moves it back so later tests keep the override.
            File.Move(configFile, configFile + ".off");
            try
            {
                var packaged = await FileUtils.GetConfigFileMap();
                Assert.Equal("https://apip.example/headlights/FileDataCaptureServlet", packaged[uploadUrl]);
                Assert.Equal("true", packaged[Constant.CRConfigDictionary[Constant.CRConfig.DeleteSuccessfullySentFiles]]);
            }
            finally
            {
                File.Move(configFile + ".off", configFile);
            }
        }
    }
}
