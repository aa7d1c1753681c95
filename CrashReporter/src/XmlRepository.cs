using System;
using System.Xml.Linq;

namespace CrashReporter
{
    /// <summary>
    /// Builds and keeps the current session's crash log document: a CrashReport root holding the
    /// System element, the HB session id element and one Exception element for each crash.
    /// </summary>
    internal class XmlRepository
    {
        private static XDocument document;

        /// <summary>
        /// Creates the session's document and keeps it for the Append methods of FileUtils.
        /// </summary>
        public static XDocument CreateCrashXmlDocument(string applicationLocale, string hbSessionId)
        {
            SystemInfo.ApplicationLanguage = applicationLocale;

            XElement system = new XElement(Constant.SystemTagDictionary[Constant.SystemTag.System],
                GetSystemAttribute(Constant.SystemTag.ApplicationLanguage, SystemInfo.ApplicationLanguage),
                GetSystemAttribute(Constant.SystemTag.SystemFamily, SystemInfo.SystemFamily),
                GetSystemAttribute(Constant.SystemTag.SystemVersion, SystemInfo.SystemVersion),
                GetSystemAttribute(Constant.SystemTag.SystemBuild, SystemInfo.SystemBuild),
                GetSystemAttribute(Constant.SystemTag.SystemRevision, SystemInfo.SystemRevision),
                GetSystemAttribute(Constant.SystemTag.SystemArchitecture, SystemInfo.SystemArchitecture),
                GetSystemAttribute(Constant.SystemTag.ApplicationName, SystemInfo.ApplicationName),
                GetSystemAttribute(Constant.SystemTag.ApplicationVersion, PackageInfo.Version),
                GetSystemAttribute(Constant.SystemTag.ApplicationBuild, PackageInfo.Build),
                GetSystemAttribute(Constant.SystemTag.DeviceManufacturer, SystemInfo.DeviceManufacturer),
                GetSystemAttribute(Constant.SystemTag.DeviceModel, SystemInfo.DeviceModel),
                GetSystemAttribute(Constant.SystemTag.CPUCount, SystemInfo.CPUCount));

            // The HB session id element is always there, so AppendHighbeamSessionId can fill it
            // later and AppendUserData can remove it.
            XElement hbSessionIdElement = new XElement(Constant.UserSettingDictionary[Constant.UserSetting.HighbeamSessionId].ToLower(), hbSessionId);

            document = new XDocument(new XElement(Constant.CrashReportTagDictionary[Constant.CrashReportTag.CrashReport], system, hbSessionIdElement));
            return document;
        }

        /// <summary>
        /// Gets the current session's document
        /// </summary>
        public static XDocument GetXmlDocument()
        {
            return document;
        }

        /// <summary>
        /// Makes one Exception element with the type, message and stack trace, and the inner
        /// exceptions nested in turn.
        /// </summary>
        public static XElement GetCrashTag(Exception exception)
        {
            XElement crashTag = new XElement(Constant.CrashReportTagDictionary[Constant.CrashReportTag.Exception],
                new XElement(Constant.CrashReportTagDictionary[Constant.CrashReportTag.Type], exception.GetType().FullName),
                new XElement(Constant.CrashReportTagDictionary[Constant.CrashReportTag.Message], Utils.ConformXmlString(exception.Message)),
                new XElement(Constant.CrashReportTagDictionary[Constant.CrashReportTag.StackTrace], Utils.ConformXmlString(exception.StackTrace)));

            if (null != exception.InnerException)
            {
                crashTag.Add(new XElement(Constant.CrashReportTagDictionary[Constant.CrashReportTag.InnerException], GetCrashTag(exception.InnerException)));
            }

            return crashTag;
        }

        private static XAttribute GetSystemAttribute(Constant.SystemTag tag, string value)
        {
            return new XAttribute(Constant.SystemTagDictionary[tag], value ?? string.Empty);
        }
    }
}
