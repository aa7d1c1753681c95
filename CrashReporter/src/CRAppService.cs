/*
 * Turns crash dumps into compressed, numbered log parts, moves them into a shared logs folder and
 * uploads them, and also syncs a product preference and removes stale files and folders.
 * StartBackGroundTask launches the preference sync, the dump processing and both cleanups as
 * independent background tasks. ProcessCrashLogs splits each GUID-named folder's dumps through
 * SplitDumpFileAndDelete, hands the result to RenameSplittedFilesAndMove and then calls
 * UploadCRLogsFiles. Empty lock files beside a folder or log file mark work in progress and are
 * cleared once older than ten hours. The optional diagnostic log file is shared by every method
 * that writes to it.
 */
using Windows.ApplicationModel;
using Windows.Storage;
using System.IO;
using System;
using static CrashReporter.Constant;
using System.IO.Compression;
using Windows.Storage.Streams;
using System.Net.Http;
using Windows.Data.Json;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Threading.Tasks;
using Thread = System.Threading.Thread;

namespace CrashReporter
{
    class CRAppService
    {
        /// <summary>
        /// Null unless the diagnostic marker file existed when the class was first used; every
        /// write to it is guarded by a null check.
        /// </summary>
        internal static StorageFile logFile;

        /// <summary>
        /// Runs once, before the first member access, and blocks on each async call with Wait so
        /// the log file exists before any method can use it.
        /// </summary>
        static CRAppService()
        {
            var localFolder = ApplicationData.Current.TemporaryFolder;
            var debugLogTask = localFolder.TryGetItemAsync("debugLog.txt").AsTask();
            debugLogTask.Wait();
            // Diagnostic logging is switched on only by the presence of the marker file in the
            // temporary folder.
            if (debugLogTask.Result != null)
            {
                // ReplaceExisting truncates the log, so it only holds output from the current
                // process.
                var logFileTask= localFolder.CreateFileAsync("CRAppService.txt", CreationCollisionOption.ReplaceExisting).AsTask();
                logFileTask.Wait();
                logFile = logFileTask.Result;
                FileIO.AppendTextAsync(logFile, "Inside in CRAppService \n").AsTask().Wait();
            }
        }
        /// <summary>
        /// The four tasks are neither awaited nor ordered, so they may run at the same time and
        /// finish in any order; their exceptions are not observed here.
        /// </summary>
        public static void StartBackGroundTask()
        {   
            Task.Run(() =>
            {
                return UpdateProductPreference();
            });
            Task.Run(() =>
            {
                return ProcessCrashLogs();
            });
            Task.Run(() =>
            {
                return DeleteOldCustomFiles();
            });
            Task.Run(() =>
            {
                return DeleteOldCrashFolders();
            });
        }

        /// <summary>
        /// Each method this one calls is awaited in turn, so folders are handled one after another
        /// and the upload starts only after every folder has been handled.
        /// </summary>
        public static async Task ProcessCrashLogs()
        {
            try 
            {
                var totalFilesCount = 0;
                var localFolder = ApplicationData.Current.LocalCacheFolder;
                var localFolderPath = localFolder.Path;
                var folderList = await localFolder.GetFoldersAsync();

                // Clears lock files older than ten hours first, so a folder left half-split by an
                // earlier run loses its partial parts and is processed again in the loop below.
                await DeleteOldLockFolder(folderList,localFolder);

                foreach (var folder in folderList)
                {
                    // Reset for each folder; a value of zero or less, including the -1 returned by
                    // a failed split, releases the lock without moving anything.
                    totalFilesCount = 0;
                    var folderName = Path.GetFileName(folder.Path);

                    // Only folders named as a hyphenated GUID ("D" format: 8-4-4-4-12 hex digits)
                    // are processed, and the shared logs folder is always skipped.
                    if ((Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLogsFolder] == folderName) || !Guid.TryParseExact(folderName, "D", out _))
                    {
                        continue;
                    }

                    var lockFilePath = folderName + Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLockFileExtension];
                    StorageFile lockFile = null;

                    // An existing lock means another run is working on this folder, so it is left
                    // alone.
                    if (System.IO.File.Exists(Path.Combine(localFolderPath, lockFilePath)))
                    {
                        continue;
                    }

                    // The lock file sits in the parent cache folder, not inside the crash folder,
                    // so it survives when the crash folder is deleted later.
                    lockFile = await localFolder.CreateFileAsync(lockFilePath);
                    var subFiles = await folder.GetFilesAsync();
                    foreach (var subFile in subFiles)
                    {
                        var ext = Path.GetExtension(subFile.Path);
                        if (!".dmp".Equals(ext))
                        {
                            continue;
                        }

                        // With several dumps in one folder, the count from the last split dump is
                        // the one passed on.
                        totalFilesCount = await SplitDumpFileAndDelete(subFile, folder, localFolder);
                    }

                    // Nothing was split, so the folder is kept in place and only the lock is
                    // removed.
                    if (totalFilesCount <= 0)
                    {
                        await lockFile.DeleteAsync(StorageDeleteOption.PermanentDelete);
                        continue;
                    }
                    // Moves every file in the folder and deletes the folder before the lock is
                    // released.
                    await RenameSplittedFilesAndMove(folder, totalFilesCount);                          
                    await lockFile.DeleteAsync(StorageDeleteOption.PermanentDelete);
                }

                // Upload is attempted only when some network interface is reported up; otherwise
                // the parts wait in the logs folder for a later run.
                if (NetworkInterface.GetIsNetworkAvailable())
                {                    
                    await UploadCRLogsFiles().ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
            }
        }

        async static public Task UpdateProductPreference()
        {
            if (null != logFile)
            {
                FileIO.AppendTextAsync(logFile, "Inside updateProductPreference.\n").AsTask().Wait();
            }
            try
            {
                // The request body is a one-element array holding product name, version and the
                // stored preference value prefixed with "0_".
                JsonArray productArray = new JsonArray();
                JsonObject productPreferenceObject = new JsonObject();
                productPreferenceObject.Add(Constant.CRProductPreferenceDictionary[Constant.CRProductPreferences.Product], JsonValue.CreateStringValue(PackageInfo.DisplayName));
                productPreferenceObject.Add(Constant.CRProductPreferenceDictionary[Constant.CRProductPreferences.Version], JsonValue.CreateStringValue(PackageInfo.Version));
                // The stored setting is keyed by display name and version joined with a semicolon,
                // so each version keeps its own preference.
                string previousPreferenceNumber = "0" + "_" + UserSetting.GetCRLocalSetting<string>(PackageInfo.DisplayName + ";" + PackageInfo.Version);
                productPreferenceObject.Add("preferences", JsonValue.CreateStringValue(previousPreferenceNumber));
                productArray.Add(productPreferenceObject);
                var crFileMapping = await FileUtils.GetConfigFileMap();
                string productPreferenceUrl = crFileMapping[Constant.CRConfigDictionary[Constant.CRConfig.CRCNUrl]];
                // An empty configured address falls back to a built-in base address; the fixed
                // path is appended in both cases.
                if (String.IsNullOrWhiteSpace(productPreferenceUrl))
                {
                    productPreferenceUrl = "https://crlog-crcn.corp.example";
                }
                productPreferenceUrl += "/crcn/PvbPreference/uwp";
                if (null != logFile)
                {
                    var logs = new List<string>();
                    logs.Add("CRCN url:- " + productPreferenceUrl);
                    logs.Add(productArray.Stringify());
                    FileIO.AppendLinesAsync(logFile,logs).AsTask().Wait();
                }
                var responseString = await HttpUtils.GetProductPreferences(productPreferenceUrl,productArray.Stringify());
                if (String.IsNullOrWhiteSpace(responseString))
                {
                    if (null != logFile)
                    {
                        var logs = new List<string>();
                        logs.Add("Response is null");
                        FileIO.AppendLinesAsync(logFile, logs).AsTask().Wait();
                    }
                    return;
                }
                if (null != logFile)
                {
                    var logs = new List<string>();
                    logs.Add(responseString);
                    FileIO.AppendLinesAsync(logFile, logs).AsTask().Wait();
                }
                // Invalid JSON or a first object without the preferences field throws and is
                // logged by the catch below.
                productArray = JsonArray.Parse(responseString);
                if (productArray.Count > 0)
                {
                    productPreferenceObject = productArray.GetObjectAt(0);
                    // The returned value is split at underscores; for example "3_abc" gives ["3",
                    // "abc"] and "abc" is stored.
                    var preference = productPreferenceObject.GetNamedString(Constant.CRProductPreferenceDictionary[Constant.CRProductPreferences.Preferences]).Split('_');
                    // A value with no underscore, or with nothing after it, leaves the stored
                    // setting unchanged.
                    if (preference.Length > 1 && !String.IsNullOrWhiteSpace(preference[1]))
                    {
                        if (null != logFile)
                        {
                            FileIO.AppendTextAsync(logFile, preference[0] + "_" + preference[1]).AsTask().Wait();
                        }
                        UserSetting.CreateCRLocalSetting<string>(PackageInfo.DisplayName + ";" + PackageInfo.Version, preference[1]);
                        return;
                    }
                }
                else if (null != logFile)
                {
                    FileIO.AppendTextAsync(logFile, "Preferences not changed").AsTask().Wait();
                }
            }
            catch (Exception ex)
            {
                if (null != logFile)
                {
                    FileIO.AppendTextAsync(logFile, "Exception:- "+ex.Message).AsTask().Wait();
                }
            }
        }

        /// <summary>
        /// Moves the dump from the last session's process into that session's crash folder.
        /// </summary>
        public async static Task MoveLastCrashDumpFile()
        {
            try
            {
                var localFolder = ApplicationData.Current.LocalFolder.Path;
                // The crash logs folder sits beside LocalFolder, under the parent of the app's
                // local data folder.
                var logFolder = Directory.GetParent(localFolder).FullName;
                var crashLogsFolder = Path.Combine(logFolder, CrashLogFileDictionary[CrashLogFile.CrashLogFolderName]);
                var dumpLogFolder = await StorageFolder.GetFolderFromPathAsync(Path.Combine(crashLogsFolder, CrashLogFileDictionary[CrashLogFile.CRCrashDumpFolderName]));
                if (null != dumpLogFolder)
                {
                    string runDumpFolder = UserSetting.GetCRLocalSetting<string>(SessionSettingDictionary[SessionSetting.LastCRSessionId]);
                    string applicationPID = UserSetting.GetCRLocalSetting<string>(SessionSettingDictionary[SessionSetting.LastProcessId]);

                    // Both the last session id and the last process id must be recorded, otherwise
                    // nothing is moved.
                    if (!String.IsNullOrWhiteSpace(applicationPID) && !String.IsNullOrWhiteSpace(runDumpFolder))
                    {
                        var dumpFiles = await dumpLogFolder.GetFilesAsync();
                        if (dumpFiles != null)
                        {
                            foreach (var entry in dumpFiles)
                            {
                                // decompose current file name to product, version, applicationPID, crash GUID
                                List<string> fileInfo = new List<string>(entry.DisplayName.Split('.'));
                                // A dump matches when any dot-separated part of its name equals
                                // the recorded process id; only the first match is moved because
                                // of the break below.
                                if (fileInfo.Contains(applicationPID) && ".dmp" == Path.GetExtension(entry.Path))
                                {
                                    // The target folder is named after the last session id and
                                    // sits inside the crash logs folder.
                                    var sessionFolder = await StorageFolder.GetFolderFromPathAsync(Path.Combine(crashLogsFolder, runDumpFolder));
                                    if (null != sessionFolder)
                                    {
                                        await entry.MoveAsync(sessionFolder);
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes every file directly in LocalCacheFolder except those whose base name equals the
        /// last or current session id, and the lock files, which ProcessCrashLogs started alongside
        /// it holds and releases itself.
        /// </summary>
        async public static Task DeleteOldCustomFiles()
        {
            // Both session ids come from local settings; files are compared by name without
            // extension, so a file is kept if its base name equals either id.
            try
            {
                var localFolder = ApplicationData.Current.LocalCacheFolder;
                string lastCustomFilename = UserSetting.GetCRLocalSetting<string>(SessionSettingDictionary[SessionSetting.LastCRSessionId]);
                string currentCustomFilename = UserSetting.GetCRLocalSetting<string>(SessionSettingDictionary[SessionSetting.CRSessionId]);
                var allFileList = await localFolder.GetFilesAsync();

                foreach (var fileItem in allFileList)
                {
                    var fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileItem.Name);
                    var fileExtension = Path.GetExtension(fileItem.Name);

                    // Lock files are skipped because ProcessCrashLogs may be creating and deleting
                    // them in this same folder at the same time.
                    if (fileExtension.Equals(Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLockFileExtension]))
                    {
                        continue;
                    }
                    if (fileNameWithoutExtension.Equals(lastCustomFilename))
                    {
                        continue;
                    }
                    if (fileNameWithoutExtension.Equals(currentCustomFilename))
                    {
                        continue;
                    }
                    await fileItem.DeleteAsync(StorageDeleteOption.PermanentDelete);

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Removes session folders in the crash logs folder that are at least a day old.
        /// </summary>
        async public static Task DeleteOldCrashFolders()
        {
            try
            {
                var logFolder = await StorageFolder.GetFolderFromPathAsync(Directory.GetParent(ApplicationData.Current.LocalFolder.Path).FullName + Path.DirectorySeparatorChar + CrashLogFileDictionary[CrashLogFile.CrashLogFolderName]);

                string lastSessionId = UserSetting.GetCRLocalSetting<string>(SessionSettingDictionary[SessionSetting.LastCRSessionId]);
                string currSessionId = UserSetting.GetCurrentCRSessionId();

                var crashlogsSessionFolderList = await logFolder.GetFoldersAsync();

                foreach (var sessionFolderItem in crashlogsSessionFolderList)
                {
                    var sessionItemName = sessionFolderItem.Name;
                    // Only GUID-named folders are candidates, and the last session's folder is
                    // always kept regardless of age.
                    if (Utils.IsGUID(sessionItemName) && (!sessionItemName.Equals(lastSessionId)))
                    {
                        var date = sessionFolderItem.DateCreated;
                        // Age is measured from the folder's creation time; for example, a folder
                        // created 23 hours ago is kept and one created 25 hours ago is deleted.
                        var diff = DateTime.Now - date;
                        if (diff.TotalHours >= 24)
                        {
                            await sessionFolderItem.DeleteAsync(StorageDeleteOption.PermanentDelete);
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Looks for a "&lt;folder name&gt;&lt;lock extension&gt;" file in the parent folder for
        /// each crash folder.
        /// </summary>
        async private static Task DeleteOldLockFolder(IReadOnlyList<StorageFolder> folderList, StorageFolder storageFolder)
        {
            foreach (var folder in folderList)
            {
                var lockFilePath = folder.Name + Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLockFileExtension];

                if (System.IO.File.Exists(Path.Combine(storageFolder.Path, lockFilePath)))
                {
                    var lockFile = await storageFolder.GetFileAsync(lockFilePath);
                    var oldtime = lockFile.DateCreated;
                    var diff = DateTime.Now - oldtime;
                    // A lock at least ten hours old is taken as abandoned: the folder's partial
                    // parts are removed before the lock, so the next split starts from empty
                    // parts.
                    if (diff.TotalHours >= 10)
                    {
                        await CRAppService.DeletePartlySplittedFiles(folder);
                        await lockFile.DeleteAsync(StorageDeleteOption.PermanentDelete);
                    }
                }
            }
        }

        /// <summary>
        /// Same ten-hour rule as DeleteOldLockFolder, but for per-file upload locks, and nothing
        /// besides the lock is removed.
        /// </summary>
        async private static Task DeleteOldLockFiles(IReadOnlyList<StorageFile> fileList, StorageFolder storageFolder)
        {
            foreach (var file in fileList)
            {
                var lockFilePath = file.Name + Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLockFileExtension];

                if (System.IO.File.Exists(Path.Combine(storageFolder.Path, lockFilePath)))
                {
                    var lockFile = await storageFolder.GetFileAsync(lockFilePath);
                    var oldtime = lockFile.DateCreated;
                    var diff = DateTime.Now - oldtime;
                    if (diff.TotalHours >= 10)
                    {
                        await lockFile.DeleteAsync(StorageDeleteOption.PermanentDelete);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the dumps and any file whose name contains "_000000.log"; every other file in the
        /// folder is deleted.
        /// </summary>
        async private static Task DeletePartlySplittedFiles(StorageFolder folder)
        {
            var subFiles = await folder.GetFilesAsync();
            foreach (var subFile in subFiles)
            {
                var fileName = subFile.Name;
                if (fileName.Contains("_000000.log") || fileName.Contains(".dmp"))
                {
                    continue;
                }
                await subFile.DeleteAsync(StorageDeleteOption.PermanentDelete);
            }
        }

        /// <summary>
        /// Splits one dump into gzip parts inside its own folder and returns the number of the last
        /// part, or -1 on failure, in which case the dump is not deleted.
        /// </summary>
        async private static Task<int> SplitDumpFileAndDelete(StorageFile dumpFile, StorageFolder parentFolder, StorageFolder finalFolder)
        {
            int compressFileNumbers; 
            try
            {
                // Part size limit: 7340032 bytes, which is seven times the 1048576-byte read
                // buffer.
                ulong splitFileSize = 7340032;

                byte[] buffer = new byte[1048576]; int bytesRead = 0;
                compressFileNumbers = 1; int offset = 0;
                string fileName = Path.GetFileNameWithoutExtension(dumpFile.Path);

                using (var inputFile = System.IO.File.Open(dumpFile.Path, FileMode.Open))
                {
                    bytesRead = await inputFile.ReadAsync(buffer, 0, buffer.Length);
                    while (bytesRead > 0)
                    {
                        string compressFileName = FileUtils.CreateCompressedFileName(fileName, compressFileNumbers, 1);

                        // OpenIfExists lets each chunk be appended to the current part across loop
                        // passes; it also means leftover parts from an earlier attempt would be
                        // appended to.
                        var compressFile = await parentFolder.CreateFileAsync(compressFileName, CreationCollisionOption.OpenIfExists);

                        var compressBasicProperties = await compressFile.GetBasicPropertiesAsync();

                        // The size is checked before writing, so a part can end up larger than the
                        // limit by up to one compressed chunk.
                        if (compressBasicProperties.Size >= splitFileSize)
                        {                            
                            compressFileNumbers++;
                            compressFileName = FileUtils.CreateCompressedFileName(fileName, compressFileNumbers, 1);
                            compressFile = await parentFolder.CreateFileAsync(compressFileName, CreationCollisionOption.OpenIfExists);
                        }

                        using (var outputFileStream = await compressFile.OpenStreamForWriteAsync())
                        {
                            // Writing starts at the end of the part so earlier chunks are kept.
                            outputFileStream.Seek(outputFileStream.Length, SeekOrigin.Begin);
                            // Each chunk gets its own GZipStream, so a part is a series of gzip
                            // members placed one after another, each ending when its stream is
                            // disposed.
                            using (var gzip = new GZipStream(outputFileStream, CompressionMode.Compress))
                            {
                                await gzip.WriteAsync(buffer, 0, bytesRead);
                            }
                        }
                        offset = offset + bytesRead;
                        // The read position is set explicitly to the running total of bytes read
                        // before each further read.
                        inputFile.Seek(offset, SeekOrigin.Begin);
                        bytesRead = await inputFile.ReadAsync(buffer, 0, buffer.Length);
                    }
                }
                // The dump is deleted only after all its chunks are written; an empty dump still
                // returns 1.
                await dumpFile.DeleteAsync(StorageDeleteOption.PermanentDelete);
                return compressFileNumbers;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary>
        /// Renames every file in the crash folder using the total part count, moves it into the
        /// shared logs folder and then deletes the crash folder.
        /// </summary>
        async static private Task RenameSplittedFilesAndMove(StorageFolder crashFolder, int fileNumbers)
        {
            var localFolder = ApplicationData.Current.LocalCacheFolder;
            // The logs folder is created on first use; if an item of that name exists but is not a
            // folder, the variable stays null.
            var crashLogsItem = await localFolder.TryGetItemAsync(Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLogsFolder]);
            StorageFolder crashLogsFolder = null;
            if(null == crashLogsItem)
            {
                crashLogsFolder = await localFolder.CreateFolderAsync(Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLogsFolder]);
            }
            else if (crashLogsItem.IsOfType(StorageItemTypes.Folder))
            {
                crashLogsFolder = crashLogsItem as StorageFolder;
            }
            var subFiles = await crashFolder.GetFilesAsync();
            int n = 0;
            if (fileNumbers != 0)
            {
                // n is the number of decimal digits in fileNumbers; for example 3 gives
                // floor(0.477 + 1) = 1 and 12 gives floor(1.079 + 1) = 2.
                n = Convert.ToInt32(Math.Floor(Math.Log10(Convert.ToDouble(fileNumbers)) + 1));
            }
            foreach (StorageFile subFile in subFiles)
            {
                // n is zero only for a zero count, and then files are moved with their names
                // unchanged.
                if (n == 0)
                {
                    await subFile.MoveAsync(crashLogsFolder);
                    continue;
                }
                var fileName = Path.GetFileNameWithoutExtension(subFile.Path);
                // Replaces the last n characters of the base name with the total count and sets
                // the .log extension; for example, with 12 parts the last two characters become
                // "12".
                fileName = fileName.Substring(0, fileName.Length - n) + fileNumbers.ToString() + ".log";
                await subFile.MoveAsync(crashLogsFolder, fileName, NameCollisionOption.ReplaceExisting);
            }
            // Deleting the folder removes whatever files were not moved.
            await crashFolder.DeleteAsync(StorageDeleteOption.PermanentDelete);
        }

        /// <summary>
        /// Uploads each eligible file in the logs folder, guarded by a per-file lock beside it.
        /// </summary>
        async private static Task UploadCRLogsFiles()
        {
            var crashFileMap = await FileUtils.GetConfigFileMap();
            var localFolder = ApplicationData.Current.LocalCacheFolder;
            var crashLogsItem = await localFolder.TryGetItemAsync(Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLogsFolder]);
            StorageFolder crashLogsFolder = null;
            if (null == crashLogsItem)
            {
                crashLogsFolder = await localFolder.CreateFolderAsync(Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLogsFolder]);
            }
            else if (crashLogsItem.IsOfType(StorageItemTypes.Folder))
            {
                crashLogsFolder = crashLogsItem as StorageFolder;
            }
            // The list is taken once, before stale locks are removed, so it can include lock
            // files; FileUtils.ShouldConsiderForTransfer decides which names are uploaded.
            var fileList = await crashLogsFolder.GetFilesAsync();
            await DeleteOldLockFiles(fileList, crashLogsFolder);
            foreach(var fileItem in fileList)
            {
                var fileName = fileItem.Name;
                if (FileUtils.ShouldConsiderForTransfer(fileName))
                {
                    var lockFilePath = fileName + Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLockFileExtension];
                    StorageFile lockFile = null;
                    // A current lock means another run is uploading this file, so it is skipped.
                    if (System.IO.File.Exists(Path.Combine(crashLogsFolder.Path, lockFilePath)))
                    {
                        continue;
                    }
                    lockFile = await crashLogsFolder.CreateFileAsync(lockFilePath);                        
                    string uploadUrl = crashFileMap[Constant.CRConfigDictionary[Constant.CRConfig.UploadUrl]];
                    // The delete flag defaults to true when not configured; a value that
                    // Convert.ToBoolean cannot parse throws and ends the upload loop.
                    string deleteSuccessfullySentFiles = crashFileMap[Constant.CRConfigDictionary[Constant.CRConfig.DeleteSuccessfullySentFiles]];
                    bool isDeleteSuccessfullySentFiles = true;
                    if(String.IsNullOrWhiteSpace(uploadUrl))
                    {
                        uploadUrl = "https://apip.example/headlights/FileDataCaptureServlet";
                    }
                    if (!String.IsNullOrWhiteSpace(deleteSuccessfullySentFiles))
                    {
                        isDeleteSuccessfullySentFiles = System.Convert.ToBoolean(deleteSuccessfullySentFiles);
                    }
                    // The lock is released after the upload call returns; if the call throws, the
                    // lock stays until DeleteOldLockFiles finds it ten hours old.
                    await HttpUtils.UploadLogFile(fileItem.Path, uploadUrl, isDeleteSuccessfullySentFiles);                                                
                    await lockFile.DeleteAsync(StorageDeleteOption.PermanentDelete);
                }
            }
        }
    }
}
