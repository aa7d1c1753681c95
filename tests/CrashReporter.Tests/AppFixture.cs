using System;
using System.IO;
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
            Directory.CreateDirectory(Path.Combine(PackageFolder, Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogFolderName],
                Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRCrashDumpFolderName]));
            File.WriteAllText(TempFile("debugLog.txt"), string.Empty);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string closedServer = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            File.WriteAllText(TempFile("cr_uwp_client_config.cfg"),
                "UploadUrl=" + closedServer + "/headlights/FileDataCaptureServlet\nDeleteSuccessfullySentFiles=true\nCRCNUrl=" + closedServer + "\n");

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

        public static string PackageFolder => Directory.GetParent(ApplicationData.Current.LocalFolder.Path).FullName;

        public static string TempFile(string name)
        {
            return Path.Combine(ApplicationData.Current.TemporaryFolder.Path, name);
        }

        /// <summary>
        /// The session's crash log, uwplog_&lt;machine&gt;_&lt;session&gt;.log in its folder.
        /// </summary>
        public static string SessionLog(string session)
        {
            return Path.Combine(PackageFolder, Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogFolderName], session,
                "uwplog_" + UserSetting.GetMachineGuid() + "_" + session + ".log");
        }

        public static string Initialize()
        {
            return CRHandler.Instance.CrashReporterInitialize("en-US", string.Empty, false, false);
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
