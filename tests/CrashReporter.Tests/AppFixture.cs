using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CrashReporter;
using Microsoft.UI.Xaml;
using Windows.Storage;
using Xunit;

namespace CrashReporter.Tests
{
    /// <summary>
    /// One app for all tests, as a host app runs it: a fresh app data folder, the crash dump
    /// folder an installer sets up, tracing on, the servers pointed at a closed port on this
    /// machine, and a WinUI application on its own UI thread.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        private readonly string dataHome = Path.Combine(Path.GetTempPath(), "crashreporter-tests-" + Guid.NewGuid());

        public AppFixture()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            Directory.CreateDirectory(Path.Combine(CrashLogs, Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRCrashDumpFolderName]));
            File.WriteAllText(TempFile("debugLog.txt"), string.Empty);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ClosedServer = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            WriteConfig(ClosedServer, true);

            var ready = new ManualResetEventSlim();
            new Thread(() => Application.Start(_ =>
            {
                new Application();
                UIThread = SynchronizationContext.Current;
                ready.Set();
            })) { IsBackground = true }.Start();
            ready.Wait();
        }

        public SynchronizationContext UIThread { get; private set; }

        /// <summary>
        /// An address on this machine where nothing listens.
        /// </summary>
        public string ClosedServer { get; }

        public static string PackageFolder => Directory.GetParent(ApplicationData.Current.LocalFolder.Path).FullName;

        public static string CrashLogs => Path.Combine(PackageFolder, Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogFolderName]);

        public static string LocalCache => ApplicationData.Current.LocalCacheFolder.Path;

        /// <summary>
        /// Points the reporter at a server through cr_uwp_client_config.cfg.
        /// </summary>
        public static void WriteConfig(string server, bool deleteSentFiles)
        {
            File.WriteAllText(TempFile("cr_uwp_client_config.cfg"), "UploadUrl=" + server + "/headlights/FileDataCaptureServlet\n" +
                "DeleteSuccessfullySentFiles=" + deleteSentFiles + "\nCRCNUrl=" + server + "\n");
        }

        internal static string Key(Constant.SessionSetting setting)
        {
            return Constant.SessionSettingDictionary[setting];
        }

        internal static string Key(Constant.UserSetting setting)
        {
            return Constant.UserSettingDictionary[setting];
        }

        public static string TempFile(string name)
        {
            return Path.Combine(ApplicationData.Current.TemporaryFolder.Path, name);
        }

        /// <summary>
        /// The session's crash log, uwplog_&lt;machine&gt;_&lt;session&gt;.log in its folder.
        /// </summary>
        public static string SessionLog(string session)
        {
            return Path.Combine(CrashLogs, session, LogName(session) + ".log");
        }

        public static string LogName(string session)
        {
            return "uwplog_" + UserSetting.GetMachineGuid() + "_" + session;
        }

        /// <summary>
        /// Initializes as an app does, then waits for the housekeeping that init starts on the
        /// thread pool (it has no handle): some time to run, then until it holds no lock.
        /// </summary>
        public static string Initialize(string locale = "en-US", bool silentSend = false, bool noticeShown = false)
        {
            string session = CRHandler.Instance.CrashReporterInitialize(locale, string.Empty, silentSend, noticeShown);
            Thread.Sleep(300);
            SpinWait.SpinUntil(() => !Directory.EnumerateFiles(LocalCache, "*.lock", SearchOption.AllDirectories).Any(), 10000);
            return session;
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(dataHome, true);
            }
            catch (IOException)
            {
                // A background task of the reporter may still be writing there.
            }
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
