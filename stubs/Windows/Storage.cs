// Stand-in for Windows.Storage over System.IO: the app's data folders, its persisted local
// settings, files, folders and streams. The folders live under
// <LocalApplicationData>/Packages/<package family name>/, as Windows lays them out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.Foundation;
using Windows.Storage;
using Windows.Storage.FileProperties;
using Windows.Storage.Streams;

namespace Windows.Storage
{
    /// <summary>
    /// Has no GenerateUniqueName member, which the real enum defines as 0, so that option cannot be
    /// asked for here.
    /// </summary>
    public enum CreationCollisionOption
    {
        ReplaceExisting = 1,
        FailIfExists = 2,
        OpenIfExists = 3
    }

    /// <summary>
    /// Also lacks the real enum's GenerateUniqueName (0).
    /// </summary>
    public enum NameCollisionOption
    {
        ReplaceExisting = 1,
        FailIfExists = 2
    }

    public enum StorageDeleteOption
    {
        Default,
        PermanentDelete
    }

    public enum FileAccessMode
    {
        Read,
        ReadWrite
    }

    [Flags]
    public enum StorageItemTypes
    {
        None = 0,
        File = 1,
        Folder = 2
    }

    public sealed class ApplicationData
    {
        private static readonly Lazy<ApplicationData> current = new Lazy<ApplicationData>(() => new ApplicationData());

        public static ApplicationData Current => current.Value;

        public StorageFolder LocalFolder { get; }
        public StorageFolder LocalCacheFolder { get; }
        public StorageFolder TemporaryFolder { get; }
        public ApplicationDataContainer LocalSettings { get; }

        private ApplicationData()
        {
            string packageFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify),
                "Packages", Package.Current.Id.FamilyName);
            LocalFolder = new StorageFolder(Directory.CreateDirectory(Path.Combine(packageFolder, "LocalState")).FullName);
            LocalCacheFolder = new StorageFolder(Directory.CreateDirectory(Path.Combine(packageFolder, "LocalCache")).FullName);
            TemporaryFolder = new StorageFolder(Directory.CreateDirectory(Path.Combine(packageFolder, "TempState")).FullName);
            // Settings go to a JSON file here; the real local settings are kept in the package's
            // settings.dat registry hive.
            LocalSettings = new ApplicationDataContainer(Path.Combine(Directory.CreateDirectory(Path.Combine(packageFolder, "Settings")).FullName, "settings.json"));
        }
    }

    public sealed class ApplicationDataContainer
    {
        public ApplicationDataContainerSettings Values { get; }

        internal ApplicationDataContainer(string file)
        {
            Values = new ApplicationDataContainerSettings(file);
        }
    }

    /// <summary>
    /// Settings kept in a JSON file with their types (bool or string); a missing key reads null,
    /// and setting null removes the key.
    /// </summary>
    public sealed class ApplicationDataContainerSettings
    {
        private readonly string file;
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal ApplicationDataContainerSettings(string file)
        {
            this.file = file;
            if (File.Exists(file))
            {
                foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
                {
                    // Only booleans and strings come back from the file, and a number makes
                    // GetString throw, whereas the real settings also keep types such as int,
                    // double and DateTimeOffset.
                    values[pair.Key] = pair.Value.ValueKind switch
                    {
                        JsonValueKind.True => true,
                        JsonValueKind.False => false,
                        _ => pair.Value.GetString()
                    };
                }
            }
        }

        public object this[string key]
        {
            get
            {
                lock (values)
                {
                    return values.TryGetValue(key, out object value) ? value : null;
                }
            }
            set
            {
                lock (values)
                {
                    if (null == value)
                    {
                        values.Remove(key);
                    }
                    else
                    {
                        values[key] = value;
                    }
                    Save();
                }
            }
        }

        public bool Remove(string key)
        {
            lock (values)
            {
                bool removed = values.Remove(key);
                Save();
                return removed;
            }
        }

        private void Save()
        {
            File.WriteAllText(file, JsonSerializer.Serialize(values));
        }
    }

    public interface IStorageItem
    {
        string Name { get; }
        string Path { get; }
        DateTimeOffset DateCreated { get; }
        bool IsOfType(StorageItemTypes type);
        Task DeleteAsync(StorageDeleteOption option);
    }

    public sealed class StorageFolder : IStorageItem
    {
        internal StorageFolder(string path)
        {
            Path = path;
        }

        public string Name => global::System.IO.Path.GetFileName(Path);
        public string Path { get; }
        public DateTimeOffset DateCreated => Directory.GetCreationTime(Path);

        public bool IsOfType(StorageItemTypes type)
        {
            return StorageItemTypes.Folder == type;
        }

        public static Task<StorageFolder> GetFolderFromPathAsync(string path)
        {
            // A relative path is made absolute against the current directory, whereas the real
            // method rejects any path that is not absolute with an ArgumentException.
            return AsyncOperation.Run(() => Directory.Exists(path) ? new StorageFolder(global::System.IO.Path.GetFullPath(path))
                : throw new FileNotFoundException("The system cannot find the file specified.", path));
        }

        public Task<IStorageItem> TryGetItemAsync(string name)
        {
            string path = global::System.IO.Path.Combine(Path, name);
            return AsyncOperation.Run<IStorageItem>(() => File.Exists(path) ? new StorageFile(path) : Directory.Exists(path) ? new StorageFolder(path) : null);
        }

        public Task<StorageFile> GetFileAsync(string name)
        {
            return StorageFile.GetFileFromPathAsync(global::System.IO.Path.Combine(Path, name));
        }

        public Task<StorageFile> CreateFileAsync(string desiredName)
        {
            return CreateFileAsync(desiredName, CreationCollisionOption.FailIfExists);
        }

        public Task<StorageFile> CreateFileAsync(string desiredName, CreationCollisionOption options)
        {
            string path = global::System.IO.Path.Combine(Path, desiredName);
            return AsyncOperation.Run(() =>
            {
                if (CreationCollisionOption.ReplaceExisting == options)
                {
                    File.Delete(path);
                }
                new FileStream(path, CreationCollisionOption.OpenIfExists == options ? FileMode.OpenOrCreate : FileMode.CreateNew).Dispose();
                return new StorageFile(path);
            });
        }

        public Task<StorageFolder> CreateFolderAsync(string desiredName)
        {
            return CreateFolderAsync(desiredName, CreationCollisionOption.FailIfExists);
        }

        public Task<StorageFolder> CreateFolderAsync(string desiredName, CreationCollisionOption options)
        {
            string path = global::System.IO.Path.Combine(Path, desiredName);
            return AsyncOperation.Run(() =>
            {
                if (Directory.Exists(path))
                {
                    if (CreationCollisionOption.FailIfExists == options)
                    {
                        throw new IOException("Cannot create a file when that file already exists: " + path);
                    }
                    if (CreationCollisionOption.ReplaceExisting == options)
                    {
                        Directory.Delete(path, true);
                    }
                }
                return new StorageFolder(Directory.CreateDirectory(path).FullName);
            });
        }

        public Task<IReadOnlyList<StorageFile>> GetFilesAsync()
        {
            return AsyncOperation.Run<IReadOnlyList<StorageFile>>(() =>
                Directory.GetFiles(Path).OrderBy(path => path, StringComparer.Ordinal).Select(path => new StorageFile(path)).ToList());
        }

        public Task<IReadOnlyList<StorageFolder>> GetFoldersAsync()
        {
            return AsyncOperation.Run<IReadOnlyList<StorageFolder>>(() =>
                Directory.GetDirectories(Path).OrderBy(path => path, StringComparer.Ordinal).Select(path => new StorageFolder(path)).ToList());
        }

        public Task DeleteAsync(StorageDeleteOption option)
        {
            // The option is ignored and the folder is deleted for good with its contents, whereas
            // the real Default option moves it to the Recycle Bin.
            return AsyncOperation.Run(() => Directory.Delete(Path, true));
        }
    }

    public sealed class StorageFile : IStorageItem
    {
        internal StorageFile(string path)
        {
            Path = path;
        }

        public string Name => global::System.IO.Path.GetFileName(Path);
        public string DisplayName => global::System.IO.Path.GetFileNameWithoutExtension(Path);
        public string Path { get; private set; }
        public DateTimeOffset DateCreated => File.GetCreationTime(Path);

        public bool IsOfType(StorageItemTypes type)
        {
            return StorageItemTypes.File == type;
        }

        public static Task<StorageFile> GetFileFromPathAsync(string path)
        {
            return AsyncOperation.Run(() => File.Exists(path) ? new StorageFile(global::System.IO.Path.GetFullPath(path))
                : throw new FileNotFoundException("The system cannot find the file specified.", path));
        }

        public Task<IRandomAccessStream> OpenAsync(FileAccessMode accessMode)
        {
            return AsyncOperation.Run<IRandomAccessStream>(() => new FileRandomAccessStream(new FileStream(Path, FileMode.Open,
                FileAccessMode.Read == accessMode ? FileAccess.Read : FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete)));
        }

        public Task<BasicProperties> GetBasicPropertiesAsync()
        {
            return AsyncOperation.Run(() => new BasicProperties((ulong)new FileInfo(Path).Length));
        }

        public Task MoveAsync(StorageFolder destinationFolder)
        {
            return MoveAsync(destinationFolder, Name, NameCollisionOption.FailIfExists);
        }

        public Task MoveAsync(StorageFolder destinationFolder, string desiredNewName, NameCollisionOption option)
        {
            return AsyncOperation.Run(() =>
            {
                string destination = global::System.IO.Path.Combine(destinationFolder.Path, desiredNewName);
                File.Move(Path, destination, NameCollisionOption.ReplaceExisting == option);
                Path = destination;
            });
        }

        public Task DeleteAsync(StorageDeleteOption option)
        {
            // Deletes the file permanently whatever the option, whereas the real Default option
            // sends it to the Recycle Bin.
            return AsyncOperation.Run(() => File.Delete(Path));
        }
    }

    /// <summary>
    /// Text writes to a file; one at a time in the process, as the trace files are written from
    /// several threads.
    /// </summary>
    public static class FileIO
    {
        private static readonly object writeLock = new object();

        public static Task WriteTextAsync(StorageFile file, string contents)
        {
            return AsyncOperation.Run(() =>
            {
                lock (writeLock)
                {
                    File.WriteAllText(file.Path, contents);
                }
            });
        }

        public static Task AppendTextAsync(StorageFile file, string contents)
        {
            return AsyncOperation.Run(() =>
            {
                lock (writeLock)
                {
                    File.AppendAllText(file.Path, contents);
                }
            });
        }

        public static Task AppendLinesAsync(StorageFile file, IEnumerable<string> lines)
        {
            return AsyncOperation.Run(() =>
            {
                lock (writeLock)
                {
                    File.AppendAllLines(file.Path, lines);
                }
            });
        }
    }
}

namespace Windows.Storage.FileProperties
{
    public sealed class BasicProperties
    {
        internal BasicProperties(ulong size)
        {
            Size = size;
        }

        public ulong Size { get; }
    }
}

namespace Windows.Storage.Streams
{
    public enum UnicodeEncoding
    {
        Utf8,
        Utf16LE,
        Utf16BE
    }

    public interface IInputStream : IDisposable
    {
    }

    /// <summary>
    /// Has none of the real interface's members, such as Size, Position, Seek or ReadAsync; a
    /// stream here can only be disposed or unwrapped by AsStreamForWrite.
    /// </summary>
    public interface IRandomAccessStream : IInputStream
    {
    }

    internal sealed class FileRandomAccessStream : IRandomAccessStream
    {
        internal FileRandomAccessStream(Stream stream)
        {
            Stream = stream;
        }

        internal Stream Stream { get; }

        public void Dispose()
        {
            Stream.Dispose();
        }
    }
}

namespace System.IO
{
    public static class WindowsRuntimeStorageExtensions
    {
        /// <summary>
        /// Opens the file for writing at its start, without truncating it.
        /// </summary>
        public static Task<Stream> OpenStreamForWriteAsync(this StorageFile file)
        {
            return AsyncOperation.Run<Stream>(() => new FileStream(file.Path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete));
        }
    }

    public static class WindowsRuntimeStreamExtensions
    {
        public static Stream AsStreamForWrite(this IRandomAccessStream stream)
        {
            return ((FileRandomAccessStream)stream).Stream;
        }
    }
}
