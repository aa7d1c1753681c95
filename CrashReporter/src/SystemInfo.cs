/*
 * Gathers OS, device and app details once, in its static constructor. It also keeps a settable app
 * language that overrides the app's UI language. Application version and build come from
 * PackageInfo, so first use of this class also initializes that class.
 */
using System;
using Windows.ApplicationModel;
using Windows.Globalization;
using Windows.Security.ExchangeActiveSyncProvisioning;
using Windows.System.Profile;

namespace CrashReporter
{
    internal class SystemInfo
    {
        private static string _appLanguage = "en-US";
        public static string SystemFamily { get; }
        public static string SystemVersion { get; }
        public static string SystemBuild { get; }
        public static string SystemRevision { get; }
        public static string SystemArchitecture { get; }

        public static string ApplicationName { get; }
        public static string ApplicationVersion { get; }
        public static string ApplicationBuild { get; }
        public static string DeviceManufacturer { get; }
        public static string DeviceModel { get; }
        public static string CPUCount { get; }
        public static string CPUType { get; }
        public static string CPUFreq { get; }
        public static string OSLanguage { get; }

        /// <summary>
        /// Application preferred language
        /// </summary>
        public static string ApplicationLanguage
        {
            get
            {
                return _appLanguage;
            }
            set
            {
                // Null, empty or whitespace values are ignored, leaving both the stored language
                // and the override unchanged.
                if (!String.IsNullOrWhiteSpace(value))
                {
                    _appLanguage = value;

                    ApplicationLanguages.PrimaryLanguageOverride = value;
                }
            }
        }

        static SystemInfo()
        {
            SystemFamily = AnalyticsInfo.VersionInfo.DeviceFamily;
            // DeviceFamilyVersion is a decimal string of a 64-bit number that packs four 16-bit
            // fields, highest first. For example, fields 10, 0, 19041 and 1 give SystemVersion
            // "10.0", SystemBuild "19041" and SystemRevision "1".
            var version = ulong.Parse(AnalyticsInfo.VersionInfo.DeviceFamilyVersion);
            var major = (version & 0xFFFF000000000000L) >> 48;
            var minor = (version & 0x0000FFFF00000000L) >> 32;
            var build = (version & 0x00000000FFFF0000L) >> 16;
            var revision = (version & 0x000000000000FFFFL);
            SystemVersion = $"{major}.{minor}";
            SystemBuild = $"{build}";
            SystemRevision = $"{revision}";

            var package = Package.Current;

            SystemArchitecture = package.Id.Architecture.ToString();
            ApplicationName = package.DisplayName;
            ApplicationVersion = PackageInfo.Version;
            ApplicationBuild = PackageInfo.Build;

            // Manufacturer and model come from the EAS device information API.
            EasClientDeviceInformation deviceInfo = new EasClientDeviceInformation();

            DeviceManufacturer = deviceInfo.SystemManufacturer;
            DeviceModel = deviceInfo.SystemProductName;
            // Logical processor count as reported by the runtime.
            CPUCount = Environment.ProcessorCount.ToString();
        }
    }
}
