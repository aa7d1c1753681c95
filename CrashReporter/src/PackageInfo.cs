/*
 * Reads the current app package once, in the static constructor, and exposes its identity and
 * version details as fixed strings, plus a logo URI. SystemInfo takes its Version and Build from
 * here.
 */
using System;
using Windows.ApplicationModel;

namespace CrashReporter
{
    class PackageInfo
    {
        public static string Architecture { get; }
        public static string FamilyName { get; }
        public static string Name { get; }
        public static string DisplayName { get; }
        public static string FullName { get; }
        public static string Publisher { get; }
        public static string PublisherId { get; }
        public static string ResourceId { get; }
        public static string Version { get; }
        public static string Build { get; }
        public static string InstalledDate { get; }
        public static string SignatureKind { get; }
        public static Uri Logo { get; }

        static PackageInfo()
        {
            var package = Package.Current;
            var packageId = package.Id;

            // Enum values become their names through ToString, such as X64.
            Architecture = packageId.Architecture.ToString();
            FamilyName = packageId.FamilyName;
            Name = packageId.Name;
            DisplayName = package.DisplayName;
            FullName = packageId.FullName;
            Publisher = packageId.Publisher;
            PublisherId = packageId.PublisherId;
            ResourceId = packageId.ResourceId;
            Version = $"{packageId.Version.Major}.{packageId.Version.Minor}.{packageId.Version.Build}.{packageId.Version.Revision}";
            Build = $"{packageId.Version.Build}";
            InstalledDate = package.InstalledDate.ToString();
            SignatureKind = package.SignatureKind.ToString();
            // A fixed path inside the package, not read from the manifest.
            Logo = new Uri("ms-appx:///Assets/StoreLogo.png");
        }
    }
}
