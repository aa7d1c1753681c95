// Stand-in for Windows.ApplicationModel.Package: the package identity is read from the
// AppxManifest.xml in the app's folder. Without one, Package.Current throws, as it does for a
// process that has no package identity.
using System;
using System.Buffers.Binary;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Windows.System
{
    /// <summary>
    /// This stub lacks the public enum's X86OnArm64 member (14).
    /// </summary>
    public enum ProcessorArchitecture
    {
        X86 = 0,
        Arm = 5,
        X64 = 9,
        Neutral = 11,
        Arm64 = 12,
        Unknown = 65535
    }
}

namespace Windows.ApplicationModel
{
    using Windows.System;

    public enum PackageSignatureKind
    {
        None,
        Developer,
        Enterprise,
        Store,
        System
    }

    public struct PackageVersion
    {
        public ushort Major;
        public ushort Minor;
        public ushort Build;
        public ushort Revision;
    }

    public sealed class PackageId
    {
        public ProcessorArchitecture Architecture { get; internal set; }
        public string FamilyName => Name + "_" + PublisherId;
        public string FullName => $"{Name}_{Version.Major}.{Version.Minor}.{Version.Build}.{Version.Revision}_{Architecture.ToString().ToLowerInvariant()}_{ResourceId}_{PublisherId}";
        public string Name { get; internal set; }
        public string Publisher { get; internal set; }
        public string PublisherId { get; internal set; }
        public string ResourceId { get; internal set; }
        public PackageVersion Version { get; internal set; }
    }

    public sealed class Package
    {
        private static readonly Lazy<Package> current = new Lazy<Package>(Load);

        public static Package Current => current.Value;

        public PackageId Id { get; private set; }
        public string DisplayName { get; private set; }
        /// <summary>
        /// Here this is the manifest file's last write time, whereas the public property gives when
        /// the package was installed or last updated.
        /// </summary>
        public DateTimeOffset InstalledDate { get; private set; }
        // The stand-in checks no signature.
        public PackageSignatureKind SignatureKind => PackageSignatureKind.None;

        private static Package Load()
        {
            string manifestPath = Path.Combine(AppContext.BaseDirectory, "AppxManifest.xml");
            if (!File.Exists(manifestPath))
            {
                throw new InvalidOperationException("The process has no package identity (no AppxManifest.xml in " + AppContext.BaseDirectory + ").");
            }

            XElement manifest = XDocument.Load(manifestPath).Root;
            XElement identity = manifest.Descendants().First(element => element.Name.LocalName == "Identity");
            string[] version = ((string)identity.Attribute("Version")).Split('.');
            string publisher = (string)identity.Attribute("Publisher");

            return new Package
            {
                Id = new PackageId
                {
                    Architecture = Enum.Parse<ProcessorArchitecture>((string)identity.Attribute("ProcessorArchitecture") ?? "Neutral", true),
                    Name = (string)identity.Attribute("Name"),
                    Publisher = publisher,
                    PublisherId = GetPublisherId(publisher),
                    ResourceId = (string)identity.Attribute("ResourceId") ?? string.Empty,
                    Version = new PackageVersion
                    {
                        Major = ushort.Parse(version[0]),
                        Minor = ushort.Parse(version[1]),
                        Build = ushort.Parse(version[2]),
                        Revision = ushort.Parse(version[3])
                    }
                },
                DisplayName = manifest.Descendants().First(element => element.Name.LocalName == "DisplayName").Value,
                InstalledDate = File.GetLastWriteTime(manifestPath)
            };
        }

        /// <summary>
        /// The first 64 bits of the SHA-256 hash of the UTF-16 publisher name, padded to 65 bits
        /// and written as 13 base-32 characters.
        /// </summary>
        private static string GetPublisherId(string publisher)
        {
            const string alphabet = "0123456789abcdefghjkmnpqrstvwxyz";
            ulong bits = BinaryPrimitives.ReadUInt64BigEndian(SHA256.HashData(Encoding.Unicode.GetBytes(publisher)));
            var id = new StringBuilder();
            for (int shift = 59; shift > -5; shift -= 5)
            {
                id.Append(alphabet[(int)((shift >= 0 ? bits >> shift : bits << -shift) & 31)]);
            }
            return id.ToString();
        }
    }
}
