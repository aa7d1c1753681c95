/*
 * Keeps a crash report as an XML file in a session-named folder, inside a crash-log folder that
 * sits under the parent of the app's local folder, and later moves that report and its dump into
 * the local cache to be sent. CreateCrashLogFile writes the first document. The Append methods
 * each take the current document from XmlRepository, change it, and rewrite the whole file through
 * SaveCrashLogFile, naming it from the machine id and the current session id. After a crash,
 * AppendUserDataAndProcessCrashLogs adds user input and custom data, moves the files and starts
 * processing. A static debug trace file is shared by all methods, and many calls block on WinRT
 * tasks with Wait or Result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using Windows.ApplicationModel.Resources.Core;
using Windows.Storage;
using Windows.Storage.Streams;

namespace CrashReporter
{
    internal class FileUtils
    {
        /// <summary>
        /// Debug trace target. It stays null unless the static constructor finds the trigger file,
        /// so tracing is off by default and every write to it first checks for null.
        /// </summary>
        static StorageFile logFile;

        /// <summary>
        /// Runs once, before the class is first used. Tracing is enabled only when debugLog.txt
        /// exists in the temporary folder. FileUtils.txt is then created with ReplaceExisting, so
        /// each process starts a fresh trace.
        /// </summary>
        static FileUtils()
        {
            StorageFolder storageFolder = ApplicationData.Current.TemporaryFolder;
            var getLogFileTask = storageFolder.TryGetItemAsync("debugLog.txt").AsTask();
            // The lookup blocks until it finishes. TryGetItemAsync gives null when the item is
            // absent instead of throwing, which the null check below relies on.
            getLogFileTask.Wait();

            IStorageItem item = getLogFileTask.Result;

            if (null != item)
            {
                var logFileTask = storageFolder.CreateFileAsync("FileUtils.txt", CreationCollisionOption.ReplaceExisting).AsTask();
                logFileTask.Wait();

                logFile = logFileTask.Result;
                FileIO.AppendTextAsync(logFile, "Inside in FileUtils \n").AsTask().Wait();
            }
        }

        /// <summary>
        /// Builds a new report document and saves it under the current session. The session id and
        /// machine id are read from UserSetting again after the document is built, and those values
        /// decide the folder and the file name.
        /// </summary>
        public static void CreateCrashLogFile(string applicationLocale, string hbSessionId)
        {
            if (null != logFile)
            {
                List<string> logLinesList = new List<string>();
                logLinesList.Add("Inside CreateCrashLogFile");
                logLinesList.Add("CRSessionId:- " + UserSetting.GetCurrentCRSessionId());
                logLinesList.Add("MachineId:- " + UserSetting.GetMachineGuid());
                FileIO.AppendLinesAsync(logFile, logLinesList).AsTask().Wait();
            }

            XDocument document = XmlRepository.CreateCrashXmlDocument(applicationLocale, hbSessionId);

            string crSessionId = UserSetting.GetCurrentCRSessionId();
            string machineGuid = UserSetting.GetMachineGuid();

            // The name is prefix + machine id + "_" + session id + extension. For machine "M" and
            // session "S" it is prefix + "M_S" + extension. The three Append methods build the
            // same name, so they overwrite this file.
            string logFileName = Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogPrefix] +
            machineGuid + "_" +
            crSessionId +
            Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogExtension];

            if (null != logFile)
            {
                FileIO.AppendLinesAsync(logFile, new List<string>() { "Saving crash log file:- " + logFileName }).AsTask().Wait();
            }

            // The file lands in a subfolder named by crSessionId. If the crash-log folder itself
            // is missing, SaveCrashLogFile writes nothing and returns quietly.
            SaveCrashLogFile(logFileName, crSessionId, document);

            if (null != logFile)
            {
                FileIO.AppendLinesAsync(logFile, new List<string>() { "Saved crash log file:- " + logFileName }).AsTask().Wait();
            }
        }

        /// <summary>
        /// Sets the language attribute on every System element of the current document, then
        /// rewrites the whole report file. Nothing here reads the file back, so the file ends up
        /// matching whatever document XmlRepository returns.
        /// </summary>
        public static void AppendApplicationLocale(string applicationLocale)
        {
            XDocument document = XmlRepository.GetXmlDocument();
            IEnumerable<XElement> elements = document.Descendants(Constant.SystemTagDictionary[Constant.SystemTag.System]);

            foreach (XElement ele in elements)
            {
                ele.Attribute(Constant.SystemTagDictionary[Constant.SystemTag.ApplicationLanguage]).Value = applicationLocale;
            }

            string crSessionId = UserSetting.GetCurrentCRSessionId();
            string machineGuid = UserSetting.GetMachineGuid();

            SaveCrashLogFile(Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogPrefix] +
                machineGuid + "_" +
                crSessionId +
                Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogExtension], crSessionId, document);
        }

        /// <summary>
        /// Replaces the text of every element whose name is the lowercased session-id setting key,
        /// then saves the whole document again under the same machine-and-session file name.
        /// </summary>
        public static void AppendHighbeamSessionId(string hbSessionId)
        {
            XDocument document = XmlRepository.GetXmlDocument();
            // The tag name is lowercased, matching the lookup in AppendUserData that removes this
            // element when permission is not given.
            IEnumerable<XElement> elements = document.Descendants(Constant.UserSettingDictionary[Constant.UserSetting.HighbeamSessionId].ToLower());

            foreach (XElement ele in elements)
            {
                ele.Value = hbSessionId;
            }

            string crSessionId = UserSetting.GetCurrentCRSessionId();
            string machineGuid = UserSetting.GetMachineGuid();

            SaveCrashLogFile(Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogPrefix] + 
                machineGuid + "_" + 
                crSessionId + 
                Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogExtension], crSessionId, document);
        }

        /// <summary>
        /// Adds the exception's crash tag to each CrashReport element and rewrites the report file.
        /// When no such element exists, the file is still rewritten, without the exception.
        /// </summary>
        public static void AppendException(System.Exception exception)
        {
            XDocument document = XmlRepository.GetXmlDocument();
            IEnumerable<XElement> elements = document.Descendants(Constant.CrashReportTagDictionary[Constant.CrashReportTag.CrashReport]);

            foreach (XElement ele in elements)
            {
                // A crash tag is built inside the loop, so each parent gets its own element.
                XElement exceptionElement = XmlRepository.GetCrashTag(exception);
                ele.Add(exceptionElement);
            }

            string crSessionId = UserSetting.GetCurrentCRSessionId();
            string machineGuid = UserSetting.GetMachineGuid();

            SaveCrashLogFile(Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogPrefix] + 
                machineGuid + "_" + 
                crSessionId + 
                Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogExtension], crSessionId, document);
        }

        /// <summary>
        /// Reports true only when the folder holds at least one file ending in ".dmp" and one
        /// ending in ".log". The comparison is case-sensitive, so ".LOG" does not count. A missing
        /// folder gives false.
        /// </summary>
        public static bool CheckCrashFileAndDumpExist(string parentFolder, string finalFileName)
        {
            StorageFolder pFolder = GetFolderFromPath(parentFolder);

            if (null == pFolder)
            {
                return false;
            }
            
            IReadOnlyList<StorageFile> filesList = pFolder.GetFilesAsync().AsTask().Result;
            IList<string> fileExtensions = new List<string>();

            foreach (StorageFile storageFile in filesList)
            {
                string ext = Path.GetExtension(storageFile.Name);
                fileExtensions.Add(ext);
            }

            if (fileExtensions.Contains(".dmp") && fileExtensions.Contains(".log"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Permanently deletes the named session folder inside the crash-log folder. Missing
        /// folders and any errors are ignored, so a caller cannot tell whether the deletion
        /// happened.
        /// </summary>
        public static async Task DeleteLogFolder(string folderName)
        {
            try
            {
                string localFolderParentPath = Directory.GetParent(ApplicationData.Current.LocalFolder.Path).FullName;
                // Relative path: crash-log folder name, separator, session folder. It is combined
                // with the local folder's parent, the same root that SaveCrashLogFile uses.
                string finalFolderPath = Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogFolderName] + Path.DirectorySeparatorChar + folderName;

                if (Directory.Exists(Path.Combine(localFolderParentPath, finalFolderPath)))
                {
                    var folderTask = StorageFolder.GetFolderFromPathAsync(Path.Combine(localFolderParentPath, finalFolderPath)).AsTask();
                    folderTask.Wait();
                    StorageFolder cacheFolder = folderTask.Result;

                    if (null != cacheFolder)
                    {
                        await cacheFolder.DeleteAsync(StorageDeleteOption.PermanentDelete);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Permanently deletes one file by full path. A missing file or any error is ignored.
        /// </summary>
        public static async Task DeleteLogFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    StorageFile file = FileUtils.GetFileFromPath(filePath);

                    if (null != file)
                    {
                        await file.DeleteAsync(StorageDeleteOption.PermanentDelete);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Finishes the report of an earlier crash: it finds that crash's XML file, adds user data
        /// to it, moves the folder's files into the local cache, then starts processing. If the
        /// file does not exist, none of these steps run.
        /// </summary>
        internal static async Task AppendUserDataAndProcessCrashLogs(string emailId, string comment, bool hbSessionIdPermission, string lastCrashCRSessionId, string logFileName)
        {
            string localFolderParentPath = Directory.GetParent(ApplicationData.Current.LocalFolder.Path).FullName;
            // For session "S" and name "N", this gives crash-log folder/S/N + extension, which is
            // the same layout SaveCrashLogFile produced.
            string finalFolderPath = Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogFolderName] + 
                Path.DirectorySeparatorChar + 
                lastCrashCRSessionId + 
                Path.DirectorySeparatorChar + 
                logFileName + 
                Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogExtension];

            if (File.Exists(Path.Combine(localFolderParentPath, finalFolderPath)))
            {
                if (null != logFile)
                {
                    FileIO.AppendLinesAsync(logFile, new List<string>() { "AppendUserDataAndProcessCrashLogs::finalFolderPath:- " + finalFolderPath }).AsTask().Wait();
                }

                StorageFile file = await StorageFile.GetFileFromPathAsync(Path.Combine(localFolderParentPath, finalFolderPath));

                // The file is opened read-write, so AppendUserData can load the XML and write it
                // back through the same stream before the using block closes it.
                using (IRandomAccessStream raStream = await file.OpenAsync(FileAccessMode.ReadWrite))
                {
                    Stream stream = raStream.AsStreamForWrite();
                    await AppendUserData(emailId, comment, hbSessionIdPermission, lastCrashCRSessionId, stream);
                }

                if (null != logFile)
                {
                    FileIO.AppendLinesAsync(logFile, new List<string>() { "Before AppendUserDataAndProcessCrashLogs::MoveToLocalCacheFolder" }).AsTask().Wait();
                }

                // The move must follow the user-data write, because it relocates this file and
                // deletes the source folder. Processing runs last so it sees the moved files.
                await MoveToLocalCacheFolder(lastCrashCRSessionId, logFileName).ConfigureAwait(false);
                await CRAppService.ProcessCrashLogs();
            }
        }

        /// <summary>
        /// Loads the report from the stream, adds the optional email and comment, drops the
        /// session-id element if the user did not allow it, and appends custom data. Empty or
        /// whitespace-only inputs add nothing, and text is passed through Utils.ConformXmlString
        /// before it is stored.
        /// </summary>
        private static async Task AppendUserData(string emailId, string comment, bool hbSessionIdPermission, string lastCrashCRSessionId, Stream stream)
        {
            // Read first. GetCustomFileData deletes the custom file after reading it, so this data
            // can be added only once.
            string customComment = await GetCustomFileData(lastCrashCRSessionId);

            XDocument document = XDocument.Load(stream);
            XElement root = document.Root;

            if (!string.IsNullOrWhiteSpace(emailId))
            {
                root.Add(new XElement(Constant.UserTagDictionary[Constant.UserTag.EmailId], Utils.ConformXmlString(emailId.Trim())));
            }

            if (!string.IsNullOrWhiteSpace(comment))
            {
                root.Add(new XElement(Constant.UserTagDictionary[Constant.UserTag.Comment].ToLower(), Utils.ConformXmlString(comment.Trim())));
            }

            // When permission is denied, only the first direct child of the root with that tag is
            // removed.
            if (!hbSessionIdPermission)
            {
                var node = root.Element(Constant.UserSettingDictionary[Constant.UserSetting.HighbeamSessionId].ToLower());
                if (null != node)
                {
                    node.Remove();
                }
            }

            if (!string.IsNullOrWhiteSpace(customComment))
            {
                root.Add(new XElement(Constant.UserSettingDictionary[Constant.UserSetting.CustomData].ToLower(), Utils.ConformXmlString(customComment.Trim())));
            }

            // Truncates before saving. Otherwise, if the new XML were shorter than the old, stale
            // bytes would remain after it and the file would become invalid.
            stream.SetLength(0);
            document.Save(stream);
        }

        /// <summary>
        /// Moves a session folder's files into a new local-cache folder with the same name. Log
        /// files keep their base name with "_000000.log" appended, the dump becomes logFileName +
        /// ".dmp", and any other file is deleted. The source folder is then removed. Errors are
        /// swallowed, so a failure partway can leave files split between the two folders.
        /// </summary>
        public static async Task MoveToLocalCacheFolder(string folderName, string logFileName)
        {
            try
            {
                string localFolderParentPath = Directory.GetParent(ApplicationData.Current.LocalFolder.Path).FullName;
                string finalFolderPath = Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogFolderName] + Path.DirectorySeparatorChar + folderName;
                StorageFolder folder = await StorageFolder.GetFolderFromPathAsync(Path.Combine(localFolderParentPath, finalFolderPath));

                // ReplaceExisting discards an earlier cache folder of this name and whatever it
                // held.
                StorageFolder cacheFolder = await ApplicationData.Current.LocalCacheFolder.CreateFolderAsync(folderName, CreationCollisionOption.ReplaceExisting);
                IReadOnlyList<StorageFile> filesList = await folder.GetFilesAsync();
                string dumpFileName = logFileName + ".dmp";

                foreach (StorageFile file in filesList)
                {
                    string ext = Path.GetExtension(file.Path);
                    // The six-digit suffix fits the "_" + six digits + ".log" tail that
                    // ShouldConsiderForTransfer requires. For example, "a.log" becomes
                    // "a_000000.log".
                    string fileName = Path.GetFileNameWithoutExtension(file.Path) + "_000000.log";

                    if (".log".Equals(ext))
                    {
                        await file.MoveAsync(cacheFolder, fileName, NameCollisionOption.ReplaceExisting);
                    }
                    else if (".dmp".Equals(ext))
                    {
                        await file.MoveAsync(cacheFolder, dumpFileName, NameCollisionOption.ReplaceExisting);
                    }
                    else
                    {
                        await file.DeleteAsync(StorageDeleteOption.PermanentDelete);
                    }
                }

                // Deletion is permanent and comes after the loop, so the folder is empty or nearly
                // empty by then.
                await folder.DeleteAsync(StorageDeleteOption.PermanentDelete);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends raw bytes to the custom-data file of the current session in the local cache.
        /// Returns false on any exception, including when the file name exists as a folder, because
        /// GetCustomFile then returns null.
        /// </summary>
        internal static bool AddApplicationCustomData(byte[] buffer)
        {
            try
            {
                string fileName = UserSetting.GetCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.CRSessionId]) + Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRCustomFileExtension];
                StorageFolder localCacheFolder = ApplicationData.Current.LocalCacheFolder;
                StorageFile file = GetCustomFile(fileName, localCacheFolder);
                
                using (Stream stream = file.OpenStreamForWriteAsync().Result)
                {
                    // Seeks to the end so that each call adds to earlier data instead of
                    // overwriting it.
                    stream.Seek(stream.Length, SeekOrigin.Begin);
                    stream.Write(buffer, 0, buffer.Length);
                    stream.Flush();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// For each folder, looks in storageFolder for a lock file named after it and deletes that
        /// lock file when it was created at least 10 hours ago. Folders without a lock file are
        /// skipped.
        /// </summary>
        private static async Task DeleteOldLockFolder(IReadOnlyList<StorageFolder> folderList, StorageFolder storageFolder)
        {
            foreach (var folder in folderList)
            {
                var crashLogLockFileName = folder.Name + Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRLockFileExtension];
                var filePath = Path.Combine(storageFolder.Path, crashLogLockFileName);

                if (!File.Exists(filePath))
                {
                    continue;
                }

                var file = await storageFolder.GetFileAsync(crashLogLockFileName);
                var dateCreated = file.DateCreated;
                var delayTime = DateTime.Now - dateCreated;

                // A lock file made 11 hours ago is deleted, and one made 9 hours ago is kept.
                if (delayTime.TotalHours >= 10)
                {
                    await file.DeleteAsync(StorageDeleteOption.PermanentDelete);
                }
            }
        }

        /// <summary>
        /// Produces name + "_" + the part number padded to three digits + the size padded to three
        /// digits + extension. ("x", 7, 12) gives "x_007012" + extension. PadLeft never truncates,
        /// so 1000 yields four digits.
        /// </summary>
        public static string CreateCompressedFileName(string fileName, int fileNumber, int totalSize)
        {
            return fileName + "_" + fileNumber.ToString().PadLeft(3, '0') + totalSize.ToString().PadLeft(3, '0') + Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogExtension];
        }

        /// <summary>
        /// Writes the document to crash-log folder/crSessionId/logFileName, replacing any earlier
        /// file. Every failure is caught, traced if tracing is on, and not rethrown, so callers
        /// cannot tell whether the save worked.
        /// </summary>
        private static void SaveCrashLogFile(string logFileName, string crSessionId, XDocument dom)
        {
            try
            {
                if (null != logFile)
                {
                    List<string> logLinesList = new List<string>();
                    logLinesList.Add("Inside SaveCrashLogFile");
                    logLinesList.Add("LogFileName:- " + logFileName);
                    logLinesList.Add("CRSessionId:-" + crSessionId);
                    FileIO.AppendLinesAsync(logFile, logLinesList).AsTask().Wait();
                }

                string localFolderParentPath = Directory.GetParent(ApplicationData.Current.LocalFolder.Path).FullName;
                string finalFolderPath = Path.Combine(localFolderParentPath, Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogFolderName]);
                StorageFolder folder = GetFolderFromPath(finalFolderPath);

                // The crash-log folder is never created here. It must already exist, or nothing is
                // saved.
                if (null == folder)
                {
                    return;
                }

                // OpenIfExists keeps the session folder and its other files, such as a dump, while
                // CreateFile replaces only the report.
                StorageFolder parentFolder = CreateFolder(folder, crSessionId);
                StorageFile file = FileUtils.CreateFile(parentFolder, logFileName);

                if (null != logFile)
                {
                    FileIO.AppendLinesAsync(logFile, new List<string>() { "File Opened" }).AsTask().Wait();
                }

                var task = file.OpenStreamForWriteAsync();
                task.Wait();
                using (var stream = task.Result)
                {
                    dom.Save(stream);
                    stream.Flush();
                }

                if (null != logFile)
                {
                    FileIO.AppendLinesAsync(logFile, new List<string>() { "Exit SaveCrashLogFile" }).AsTask().Wait();
                }
            }
            catch (System.Exception ex)
            {
                if (null != logFile)
                {
                    FileIO.AppendLinesAsync(logFile, new List<string>() { "Exception:- " + ex.Message }).AsTask().Wait();
                }
            }
        }

        /// <summary>
        /// True when the name contains "uwplog_", two GUID-shaped hex groups joined by "_", then
        /// "_" and six digits before "log", and the name also ends exactly in ".log". The pattern
        /// ignores case, but the extension check does not.
        /// </summary>
        public static bool ShouldConsiderForTransfer(string fileName)
        {
            return Regex.IsMatch(fileName, "(uwplog)_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})_[0-9]{6}.log", RegexOptions.IgnoreCase) && ".log".Equals(Path.GetExtension(fileName));
        }

        /// <summary>
        /// Returns the folder at a full path, or null when the path is missing or any exception
        /// occurs. The exception type is only traced.
        /// </summary>
        public static StorageFolder GetFolderFromPath(string folderPath)
        {
            if (null != logFile)
            {
                FileIO.AppendLinesAsync(logFile, new List<string>() { "Inside GetFolderFromPath with folderPath:- " + folderPath + "\n" }).AsTask().Wait();
            }

            try
            {
                if (!Directory.Exists(folderPath))
                {
                    if (null != logFile)
                    {
                        FileIO.AppendLinesAsync(logFile, new List<string>() { "Path not exist." }).AsTask().Wait();
                    }

                    return null;
                }

                var task = StorageFolder.GetFolderFromPathAsync(folderPath).AsTask();
                task.Wait();
                return task.Result;
            }
            catch (FileNotFoundException)
            {
                if (null != logFile)
                {
                    FileIO.AppendLinesAsync(logFile, new List<string>() { "FileNotFoundException" }).AsTask().Wait();
                }
            }
            catch (UnauthorizedAccessException)
            {
                if (null != logFile)
                {
                    FileIO.AppendLinesAsync(logFile, new List<string>() { "UnauthorizedAccessException" }).AsTask().Wait();
                }
            }
            catch (ArgumentException)
            {
                if (null != logFile)
                {
                    FileIO.AppendLinesAsync(logFile, new List<string>() { "ArgumentException" }).AsTask().Wait();
                }
            }
            catch (System.Exception ex)
            {
                if (null != logFile)
                {
                    List<string> logLinesList = new List<string>();
                    logLinesList.Add("Exception" + ex.StackTrace);
                    logLinesList.Add("Message" + ex.Message);
                    logLinesList.Add("Source" + ex.Source);
                    logLinesList.Add("String" + ex.ToString());
                    FileIO.AppendLinesAsync(logFile, logLinesList).AsTask().Wait();
                }
            }

            return null;
        }

        /// <summary>
        /// Returns null for a missing path. Otherwise it blocks until the StorageFile is ready, and
        /// errors from that call reach the caller.
        /// </summary>
        public static StorageFile GetFileFromPath(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return null;
            }

            var task = StorageFile.GetFileFromPathAsync(filePath).AsTask();
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Opens the named file in the folder, creating it if absent. If the name is already used
        /// by a folder, it returns null.
        /// </summary>
        public static StorageFile GetCustomFile(string fileName, StorageFolder localCacheFolder)
        {
            if (null != logFile)
            {
                FileIO.AppendTextAsync(logFile, "Inside GetCustomFile\n").AsTask().Wait();
            }

            StorageFile file = null;
            var task = localCacheFolder.TryGetItemAsync(fileName).AsTask();
            task.Wait();
            IStorageItem item = task.Result;

            if (null != logFile)
            {
                FileIO.AppendTextAsync(logFile, "After TryGetItemAsync for CustomFile\n").AsTask().Wait();
            }

            if (null == item)
            {
                file = localCacheFolder.CreateFileAsync(fileName).AsTask().Result;
            }
            else if (item.IsOfType(StorageItemTypes.File))
            {
                file = item as StorageFile;
            }

            if (null != logFile)
            {
                FileIO.AppendTextAsync(logFile, "Exits GetCustomFile\n").AsTask().Wait();
            }

            return file;
        }

        /// <summary>
        /// Returns up to the last 4096 bytes of the session's custom-data file as text, then
        /// deletes the file. It returns null when there is no such file or when any step fails.
        /// </summary>
        public static async Task<string> GetCustomFileData(string fileName)
        {
            if (null != logFile)
            {
                FileIO.AppendTextAsync(logFile, "GetCustomFileData::Inside GetCustomFileData and File Name:- " + fileName + "\n").AsTask().Wait();
            }

            string fileContent = null;

            try
            {
                var fileNameToOpen = fileName + Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRCustomFileExtension];
                var localCacheFolder = ApplicationData.Current.LocalCacheFolder;
                var item = localCacheFolder.TryGetItemAsync(fileNameToOpen).AsTask().Result;

                if (null == item)
                {
                    return null;
                }
                else
                {
                    using (Stream stream = File.OpenRead(Path.Combine(localCacheFolder.Path, fileNameToOpen)))
                    {
                        long fileLength = stream.Length;

                        // Only the tail is kept. For a 10000-byte file, reading starts at offset
                        // 5904. Files of 4096 bytes or fewer are read whole.
                        if (4 * 1024 < stream.Length)
                        {
                            stream.Seek(fileLength - 4 * 1024, SeekOrigin.Begin);
                        }

                        using (StreamReader reader = new StreamReader(stream))
                        {
                            fileContent = reader.ReadToEnd();
                        }
                    }

                    // The delete runs only after the read succeeds. If reading throws, the file
                    // stays on disk.
                    await (item as StorageFile).DeleteAsync(StorageDeleteOption.PermanentDelete);
                }
            }
            catch (Exception ex)
            {
                if (null != logFile)
                {
                    FileIO.AppendTextAsync(logFile, "GetCustomFileData::Expection:- " + ex.ToString() + "\n").AsTask().Wait();
                }

                return null;
            }

            if (null != logFile)
            {
                FileIO.AppendTextAsync(logFile, "GetCustomFileData::Exit function\n").AsTask().Wait();
            }

            return fileContent;
        }

        /// <summary>
        /// Builds the settings map from cr_uwp_client_config.cfg in the temporary folder when that
        /// file exists, and otherwise from three keys in the app's resource map. If the name exists
        /// as a folder, the map comes back empty.
        /// </summary>
        public static async Task<Dictionary<string, string>> GetConfigFileMap()
        {
            Dictionary<string, string> configMap = new Dictionary<string, string>();
            var configFileItem = await ApplicationData.Current.TemporaryFolder.TryGetItemAsync("cr_uwp_client_config.cfg");

            if (null == configFileItem)
            {
                ResourceContext context = new ResourceContext();
                ResourceMap crResourceMap = ResourceManager.Current.MainResourceMap.GetSubtree(Constant.CRConfigDictionary[Constant.CRConfig.CRConfigPath]);

                configMap.Add(Constant.CRConfigDictionary[Constant.CRConfig.UploadUrl], crResourceMap.GetValue(Constant.CRConfigDictionary[Constant.CRConfig.UploadUrl], context).ValueAsString);
                configMap.Add(Constant.CRConfigDictionary[Constant.CRConfig.DeleteSuccessfullySentFiles], crResourceMap.GetValue(Constant.CRConfigDictionary[Constant.CRConfig.DeleteSuccessfullySentFiles], context).ValueAsString);
                configMap.Add(Constant.CRConfigDictionary[Constant.CRConfig.CRCNUrl], crResourceMap.GetValue(Constant.CRConfigDictionary[Constant.CRConfig.CRCNUrl], context).ValueAsString);
            }
            else
            {
                if (configFileItem.IsOfType(StorageItemTypes.File))
                {
                    IEnumerable<string> lines = File.ReadLines((configFileItem as StorageFile).Path);

                    foreach (string line in lines)
                    {
                        // A line is used only if it has exactly one "=". "url=a?b=c" splits into
                        // three parts and is skipped, and so is a line with no "=" at all.
                        string[] nameValuePair = line.Split('=');

                        if (2 == nameValuePair.Length)
                        {
                            nameValuePair[0] = nameValuePair[0].Trim();
                            if (!string.IsNullOrWhiteSpace(nameValuePair[0]))
                            {
                                // Dictionary.Add throws on a repeated key, so a key that appears
                                // twice makes the whole call fail.
                                configMap.Add(nameValuePair[0], nameValuePair[1].Trim());
                            }
                        }
                    }
                }
            }

            return configMap;
        }

        /// <summary>
        /// Blocks until the folder is created, or opened if it already exists.
        /// </summary>
        public static StorageFolder CreateFolder(StorageFolder parentFolder, string folderName)
        {
            var task = parentFolder.CreateFolderAsync(folderName, CreationCollisionOption.OpenIfExists).AsTask();
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Blocks until the file is created. Any existing file with this name is replaced and its
        /// content lost.
        /// </summary>
        public static StorageFile CreateFile(StorageFolder parentFolder, string fileName)
        {
            var task = parentFolder.CreateFileAsync(fileName, CreationCollisionOption.ReplaceExisting).AsTask();
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Checks that finalFileName exists as a file in the folder. A missing folder gives false.
        /// </summary>
        public static bool CheckCrashFileExist(string parentFolder, string finalFileName)
        {
            if (null != logFile)
            {
                List<string> logLinesList = new List<string>();
                logLinesList.Add("CheckCrashFileExist:: Inside CheckCrashFileExist");
                logLinesList.Add("CheckCrashFileExist:: LastCRSessionId Folder Path:- " + parentFolder);
                logLinesList.Add("CheckCrashFileExist:: Last Crash Log File Name:- " + finalFileName);
                FileIO.AppendLinesAsync(logFile, logLinesList).AsTask().Wait();
            }

            StorageFolder storageFolder = GetFolderFromPath(parentFolder);

            if (null == storageFolder)
            {
                return false;
            }

            IStorageItem item = storageFolder.TryGetItemAsync(finalFileName).AsTask().Result;

            // When the report file is absent, the whole folder is deleted permanently before
            // returning false, so nothing else in it survives. A folder with that name gives false
            // without deleting anything.
            if (null == item)
            {
                storageFolder.DeleteAsync(StorageDeleteOption.PermanentDelete).AsTask().Wait();
                return false;
            }
            else
            {
                if (item.IsOfType(StorageItemTypes.File))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
