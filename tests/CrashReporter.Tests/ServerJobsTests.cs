/*
 * These tests exercise sending, preferences and housekeeping through CRAppService, FileUtils and
 * CRHandler. WithServer starts a local CrashServer on a free port and points the config file at
 * it. The config goes back to the fixture's closed server afterwards, so other tests never reach a
 * disposed server. CachedSession builds a session folder in the local cache, and some tests start
 * from it instead of from a full crash. Names and Gunzip read what the server received or what
 * stayed in CRLogs, and tests delete what they leave there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using CrashReporter;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace CrashReporter.Tests
{
    /// <summary>
    /// Sending, preferences and housekeeping, through the reporter's own code and the server
    /// stand-in on this machine.
    /// </summary>
    [Collection("App")]
    public class ServerJobsTests
    {
        /// <summary>
        /// 7340032 is 7 × 1048576 bytes; the tests size dumps and chunk bounds from it.
        /// </summary>
        private const long SplitSize = 7340032;
        private readonly AppFixture app;

        public ServerJobsTests(AppFixture app)
        {
            this.app = app;
        }

        /// <summary>
        /// Runs the action with the reporter pointed at a server stand-in through its config file,
        /// and at the closed server again after it.
        /// </summary>
        private async Task WithServer(string uploads, Dictionary<string, string> preferences, bool deleteSentFiles, Func<Task> action)
        {
            // Port 0 lets the system pick a free port; server.Urls gives the address the config
            // must use.
            await using (WebApplication server = await CrashServer.Program.StartAsync(0, uploads, preferences))
            {
                AppFixture.WriteConfig(server.Urls.First(), deleteSentFiles);
                try
                {
                    await action();
                }
                finally
                {
                    // Restored in finally so a failing action still leaves the reporter aimed at
                    // the closed port.
                    AppFixture.WriteConfig(app.ClosedServer, true);
                }
            }
        }

        private static string NewUploadFolder()
        {
            return Path.Combine(Path.GetTempPath(), "crashreporter-uploads-" + Guid.NewGuid());
        }

        /// <summary>
        /// The files in the folder that belong to the session.
        /// </summary>
        private static string[] Names(string folder, string session)
        {
            // Ordinal order puts the log (_000…) before the chunks (_001…, _002…), matching the
            // order of the dump's parts.
            return Directory.GetFiles(folder, AppFixture.LogName(session) + "*").Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal).ToArray();
        }

        private static string CRLogsFile(string name)
        {
            return Path.Combine(AppFixture.LocalCache, Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLogsFolder], name);
        }

        /// <summary>
        /// A session folder in the local cache, as MoveToLocalCacheFolder leaves it.
        /// </summary>
        private static string CachedSession(byte[] dump)
        {
            string session = Guid.NewGuid().ToString();
            string folder = Directory.CreateDirectory(Path.Combine(AppFixture.LocalCache, session)).FullName;
            // A log numbered _000000 and a .dmp file; once processed they appear as _000001.log
            // and _001001.log.
            File.WriteAllText(Path.Combine(folder, AppFixture.LogName(session) + "_000000.log"), "<CrashReport />");
            File.WriteAllBytes(Path.Combine(folder, AppFixture.LogName(session) + ".dmp"), dump);
            return session;
        }

        /// <summary>
        /// Decompresses each chunk in the order given and joins the results, so splitting the
        /// chunks in dump order gives the original bytes back.
        /// </summary>
        private static byte[] Gunzip(IEnumerable<string> chunks)
        {
            var dump = new MemoryStream();
            foreach (string chunk in chunks)
            {
                using (var gzip = new GZipStream(File.OpenRead(chunk), CompressionMode.Decompress))
                {
                    gzip.CopyTo(dump);
                }
            }
            return dump.ToArray();
        }

        [Fact]
        public async Task CrashIsSplitIntoChunksSentAndDeleted()
        {
            string session = AppFixture.Initialize();
            Assert.True(CRHandler.Instance.AddCRCustomData("custom note", 11));
            // Random bytes seeded with 9 barely compress, and 1000000 bytes past SplitSize force a
            // second chunk: the log plus two chunks, numbered _000002, _001002 and _002002.
            byte[] dump = new byte[SplitSize + 1000000];
            new Random(9).NextBytes(dump);
            File.WriteAllBytes(Path.Combine(AppFixture.CrashLogs, session, "Crash Test App.exe.4242.dmp"), dump);

            string uploads = NewUploadFolder();
            await WithServer(uploads, new Dictionary<string, string>(), true,
                () => FileUtils.AppendUserDataAndProcessCrashLogs("user@example.com", "pressed crash", true, session, AppFixture.LogName(session)));

            string name = AppFixture.LogName(session);
            Assert.Equal(new[] { name + "_000002.log", name + "_001002.log", name + "_002002.log" }, Names(uploads, session));
            string[] chunks = Names(uploads, session).Skip(1).Select(chunk => Path.Combine(uploads, chunk)).ToArray();
            // Incompressible data can grow slightly under gzip, so the upper bound allows
            // SplitSize plus 1048576 and 4096 bytes.
            Assert.All(chunks, chunk => Assert.InRange(new FileInfo(chunk).Length, 1, SplitSize + 1048576 + 4096));
            Assert.Equal(dump, Gunzip(chunks));

            string log = File.ReadAllText(Path.Combine(uploads, name + "_000002.log"));
            Assert.Contains("user@example.com", log);
            Assert.Contains("pressed crash", log);
            Assert.Contains("custom note", log);
            // With deleteSentFiles true, no sent file remains in CRLogs, and the session's folders
            // in the crash logs and the local cache are gone.
            Assert.All(Names(uploads, session), sent => Assert.False(File.Exists(CRLogsFile(sent))));
            Assert.False(Directory.Exists(Path.Combine(AppFixture.CrashLogs, session)));
            Assert.False(Directory.Exists(Path.Combine(AppFixture.LocalCache, session)));
        }

        [Fact]
        public async Task SentFilesAreKeptWhenDeletionIsOffOrTheServerIsDown()
        {
            string session = CachedSession(new byte[] { 1, 2, 3 });
            string[] expected = { AppFixture.LogName(session) + "_000001.log", AppFixture.LogName(session) + "_001001.log" };

            string uploads = NewUploadFolder();
            // Deletion is off, so the server gets both files and copies also stay in CRLogs.
            await WithServer(uploads, new Dictionary<string, string>(), false, CRAppService.ProcessCrashLogs);
            Assert.Equal(expected, Names(uploads, session));
            Assert.All(expected, name => Assert.True(File.Exists(CRLogsFile(name))));

            // Against the closed port the send fails and the files stay in CRLogs; the test then
            // deletes them itself.
            await CRAppService.ProcessCrashLogs();
            Assert.All(expected, name => Assert.True(File.Exists(CRLogsFile(name))));
            Assert.All(expected, name => File.Delete(CRLogsFile(name)));
        }

        [Fact]
        public async Task FreshLockLeavesFolderAloneAndStaleLockRetriesAfterDroppingPartialChunks()
        {
            byte[] dump = new byte[5000];
            new Random(11).NextBytes(dump);
            string session = CachedSession(dump);
            string folder = Path.Combine(AppFixture.LocalCache, session);
            string partialChunk = Path.Combine(folder, AppFixture.LogName(session) + "_001001.log");
            // A three-byte chunk left as if a send stopped partway, which the retry must drop.
            File.WriteAllBytes(partialChunk, new byte[] { 0x1f, 0x8b, 8 });
            string lockFile = Path.Combine(AppFixture.LocalCache, session + Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLockFileExtension]);
            File.WriteAllText(lockFile, string.Empty);

            // A lock file created just now makes ProcessCrashLogs leave the folder untouched.
            await CRAppService.ProcessCrashLogs();
            Assert.True(File.Exists(partialChunk));
            Assert.True(File.Exists(Path.Combine(folder, AppFixture.LogName(session) + ".dmp")));

            // A creation time 10 hours and 1 minute back makes the lock stale, so the folder is
            // processed again: the partial chunk is replaced by a full one that decompresses to
            // the whole dump.
            File.SetCreationTime(lockFile, DateTime.Now.AddHours(-10).AddMinutes(-1));
            await CRAppService.ProcessCrashLogs();
            Assert.False(Directory.Exists(folder));
            Assert.False(File.Exists(lockFile));
            string chunk = CRLogsFile(AppFixture.LogName(session) + "_001001.log");
            Assert.Equal(dump, Gunzip(new[] { chunk }));
            File.Delete(chunk);
            File.Delete(CRLogsFile(AppFixture.LogName(session) + "_000001.log"));
        }

        [Fact]
        public async Task ServerPreferenceZeroOptsTheProductOutFromTheNextLaunch()
        {
            string product = PackageInfo.DisplayName + ";" + PackageInfo.Version;
            // The product setting is keyed by display name and version; "1" survives an update
            // attempt against the closed port.
            UserSetting.CreateCRLocalSetting(product, "1");
            await CRAppService.UpdateProductPreference();
            Assert.Equal("1", UserSetting.GetCRLocalSetting<string>(product));

            // The server answers "0" for this product, which is stored locally.
            await WithServer(NewUploadFolder(), new Dictionary<string, string> { [product] = "0" }, true, CRAppService.UpdateProductPreference);
            Assert.Equal("0", UserSetting.GetCRLocalSetting<string>(product));

            AppFixture.Initialize();
            // The next Initialize reports opted out; the setting goes back to "1" for the other
            // tests.
            Assert.Equal(ERROR_CR.ERROR_CR_OPTED_OUT, CRHandler.Instance.GetCRLastError());
            UserSetting.CreateCRLocalSetting(product, "1");
        }

        [Fact]
        public async Task OldCrashFoldersAndOtherSessionsCustomFilesAreDeleted()
        {
            string current = AppFixture.Initialize();
            string last = Guid.NewGuid().ToString();
            string old = Guid.NewGuid().ToString();
            string fresh = Guid.NewGuid().ToString();
            UserSetting.CreateCRLocalSetting(AppFixture.Key(Constant.SessionSetting.LastCRSessionId), last);
            foreach (string session in new[] { last, old, fresh })
            {
                Directory.CreateDirectory(Path.Combine(AppFixture.CrashLogs, session));
            }
            // The last session's folder, 25 hours old, is kept because its id is the stored last
            // session id.
            Directory.SetCreationTime(Path.Combine(AppFixture.CrashLogs, last), DateTime.Now.AddHours(-25));
            // A folder 24 hours and 1 minute old is deleted, while a new one stays.
            Directory.SetCreationTime(Path.Combine(AppFixture.CrashLogs, old), DateTime.Now.AddHours(-24).AddMinutes(-1));

            await CRAppService.DeleteOldCrashFolders();
            Assert.True(Directory.Exists(Path.Combine(AppFixture.CrashLogs, last)));
            Assert.False(Directory.Exists(Path.Combine(AppFixture.CrashLogs, old)));
            Assert.True(Directory.Exists(Path.Combine(AppFixture.CrashLogs, fresh)));

            string extension = Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRCustomFileExtension];
            // Custom files of the last and current sessions are kept, and the other session's file
            // is deleted.
            foreach (string session in new[] { last, old, current })
            {
                File.WriteAllText(Path.Combine(AppFixture.LocalCache, session + extension), "custom");
            }
            await CRAppService.DeleteOldCustomFiles();
            Assert.True(File.Exists(Path.Combine(AppFixture.LocalCache, last + extension)));
            Assert.False(File.Exists(Path.Combine(AppFixture.LocalCache, old + extension)));
            Assert.True(File.Exists(Path.Combine(AppFixture.LocalCache, current + extension)));
        }
    }
}
