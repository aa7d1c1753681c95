// Stand-in for the device and process information of the Windows Runtime
// (Windows.System.Profile, Windows.Security.ExchangeActiveSyncProvisioning,
// Windows.System.Diagnostics), read from this machine.
using System;
using System.IO;

namespace Windows.System.Profile
{
    public static class AnalyticsInfo
    {
        public static AnalyticsVersionInfo VersionInfo { get; } = new AnalyticsVersionInfo();
    }

    public sealed class AnalyticsVersionInfo
    {
        public string DeviceFamily => Environment.OSVersion.Platform + ".Desktop";

        /// <summary>
        /// The OS version as a decimal string of four 16-bit fields packed into 64 bits.
        /// </summary>
        public string DeviceFamilyVersion
        {
            get
            {
                Version version = Environment.OSVersion.Version;
                ulong Field(int value) => (ulong)Math.Clamp(value, 0, 0xFFFF);
                return (Field(version.Major) << 48 | Field(version.Minor) << 32 | Field(version.Build) << 16 | Field(version.Revision)).ToString();
            }
        }
    }
}

namespace Windows.Security.ExchangeActiveSyncProvisioning
{
    /// <summary>
    /// Manufacturer and product name from the firmware tables, where they can be read.
    /// </summary>
    public sealed class EasClientDeviceInformation
    {
        public string SystemManufacturer { get; } = ReadDmi("sys_vendor");
        public string SystemProductName { get; } = ReadDmi("product_name");

        private static string ReadDmi(string name)
        {
            try
            {
                return File.ReadAllText("/sys/class/dmi/id/" + name).Trim();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
    }
}

namespace Windows.System.Diagnostics
{
    public sealed class ProcessDiagnosticInfo
    {
        public uint ProcessId { get; } = (uint)Environment.ProcessId;

        public static ProcessDiagnosticInfo GetForCurrentProcess()
        {
            return new ProcessDiagnosticInfo();
        }
    }
}
