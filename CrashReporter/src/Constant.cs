/*
 * Gives the fixed names the crash reporter uses for session and user settings, crash log files,
 * dialog resources, configuration keys and XML tags. Each name is written once, as the
 * StringValueAttribute of an enum member. GetStringValues reads those attributes by reflection in
 * the static initializers and fills one dictionary per enum. Callers then look a name up by
 * member, as XmlRepository does with SystemTagDictionary[Constant.SystemTag.System].
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CrashReporter
{
    /// <summary>
    /// Names of settings, files, XML tags, resources and configuration keys. Each enum member
    /// carries its string in a StringValueAttribute, and each enum has a dictionary from member to
    /// string.
    /// </summary>
    internal class Constant
    {
        public enum SessionSetting
        {
            [StringValue("CRSessionId")] CRSessionId,
            [StringValue("LastCRSessionId")] LastCRSessionId,
            [StringValue("LastProcessId")] LastProcessId
        }

        public enum UserSetting
        {
            [StringValue("MachineGuid")] MachineGuid,
            [StringValue("NeverAsk")] NeverAsk,
            [StringValue("LastSendStatus")] LastSendStatus,
            [StringValue("ContactPermission")] ContactPermission,
            [StringValue("HighbeamSessionIdPermission")] HighbeamSessionIdPermission,
            // The same key as UserTag.EmailId: the email is stored under one name.
            [StringValue("EmailAddress")] EmailId,
            /// <summary>
            /// XmlRepository lowers this name for its crash log element, so the XML tag is
            /// "highbeamsessionid" while the setting key keeps "HighbeamSessionId".
            /// </summary>
            [StringValue("HighbeamSessionId")] HighbeamSessionId,
            [StringValue("CustomData")] CustomData
        }

        public enum UserTag
        {
            [StringValue("EmailAddress")] EmailId,
            [StringValue("Comment")] Comment
        }

        public enum CrashLogFile
        {
            [StringValue("uwplog_")] CrashLogPrefix,
            [StringValue(".log")] CrashLogExtension,
            [StringValue("CrashLogs")] CrashLogFolderName,
            [StringValue("CrashDumps")] CRCrashDumpFolderName,
            [StringValue("CRLogs")] CRLogsFolder,
            [StringValue(".lock")] CRLockFileExtension,
            [StringValue(".custom")] CRCustomFileExtension
        }

        public enum CrashDialog
        {
            [StringValue("TitleText")] TitleText,
            [StringValue("CrashMessageText")] CrashMessageText,
            [StringValue("CrashReportMessageText")] CrashReportMessageText,
            [StringValue("LearnMoreText")] LearnMoreText,
            [StringValue("PleaseTellText")] PleaseTellText,
            [StringValue("CommentBoxPlaceHolderText")] CommentBoxPlaceHolderText,
            [StringValue("ContactPermissionText")] ContactPermissionText,
            [StringValue("EmailAddressText")] EmailAddressText,
            [StringValue("InvalidEmailId")] InvalidEmailId,
            [StringValue("PrivacyPolicy1Text")] PrivacyPolicy1Text,
            [StringValue("HighbeamSessionIdPermissionText")] HighbeamSessionIdPermissionText,
            [StringValue("NeverAskText")] NeverAskText,
            [StringValue("PrivacyPolicy2Text")] PrivacyPolicy2Text,
            [StringValue("SendReportText")] SendReportText,
            [StringValue("DontSendText")] DontSendText,
            [StringValue("DontSendDontAskText")] DontSendDontAskText
        }

        /// <summary>
        /// These strings match the keys of the JSON objects that the preference endpoint of the
        /// crash server reads and answers: "product", "version" and "preferences".
        /// </summary>
        public enum CRProductPreferences
        {
            [StringValue("product")] Product,
            [StringValue("version")] Version,
            [StringValue("preferences")] Preferences
        }

        public enum CRConfig
        {
            [StringValue("CrashReporter/CRConfig")] CRConfigPath,
            [StringValue("UploadUrl")] UploadUrl,
            [StringValue("DeleteSuccessfullySentFiles")] DeleteSuccessfullySentFiles,
            [StringValue("CRCNUrl")] CRCNUrl
        }

        /// <summary>
        /// System names the element of the crash log. Each other member names one attribute on it,
        /// which XmlRepository.GetSystemAttribute sets to an empty string when the value is null.
        /// </summary>
        public enum SystemTag
        {
            [StringValue("System")] System,
            [StringValue("ApplicationLanguage")] ApplicationLanguage,
            [StringValue("SystemFamily")] SystemFamily,
            [StringValue("SystemVersion")] SystemVersion,
            [StringValue("SystemBuild")] SystemBuild,
            [StringValue("SystemRevision")] SystemRevision,
            [StringValue("SystemArchitecture")] SystemArchitecture,
            [StringValue("ApplicationName")] ApplicationName,
            [StringValue("ApplicationVersion")] ApplicationVersion,
            [StringValue("ApplicationBuild")] ApplicationBuild,
            [StringValue("DeviceManufacturer")] DeviceManufacturer,
            [StringValue("DeviceModel")] DeviceModel,
            [StringValue("CPUCount")] CPUCount
        }

        /// <summary>
        /// CrashReport is the root of the crash log. XmlRepository.GetCrashTag adds an Exception
        /// element holding Type, Message and StackTrace. For each inner exception, it nests a
        /// further Exception inside an InnerException element.
        /// </summary>
        public enum CrashReportTag
        {
            [StringValue("CrashReport")] CrashReport,
            [StringValue("Exception")] Exception,
            [StringValue("Type")] Type,
            [StringValue("Message")] Message,
            [StringValue("StackTrace")] StackTrace,
            [StringValue("InnerException")] InnerException
        }

        /// <summary>
        /// Each dictionary has one entry for every member of its enum, so indexing with any member
        /// finds a string. The values are the attribute strings, which need not equal the member
        /// names, as UserSetting.EmailId gives "EmailAddress".
        /// </summary>
        public static readonly Dictionary<SessionSetting, string> SessionSettingDictionary = GetStringValues<SessionSetting>();
        public static readonly Dictionary<UserSetting, string> UserSettingDictionary = GetStringValues<UserSetting>();
        public static readonly Dictionary<UserTag, string> UserTagDictionary = GetStringValues<UserTag>();
        public static readonly Dictionary<CrashLogFile, string> CrashLogFileDictionary = GetStringValues<CrashLogFile>();
        public static readonly Dictionary<CrashDialog, string> CrashDialogDictionary = GetStringValues<CrashDialog>();
        public static readonly Dictionary<CRProductPreferences, string> CRProductPreferenceDictionary = GetStringValues<CRProductPreferences>();
        public static readonly Dictionary<CRConfig, string> CRConfigDictionary = GetStringValues<CRConfig>();
        public static readonly Dictionary<SystemTag, string> SystemTagDictionary = GetStringValues<SystemTag>();
        public static readonly Dictionary<CrashReportTag, string> CrashReportTagDictionary = GetStringValues<CrashReportTag>();

        /// <summary>
        /// Maps each member of the enum to the string of its StringValueAttribute.
        /// </summary>
        private static Dictionary<T, string> GetStringValues<T>() where T : struct, Enum
        {
            var dictionary = new Dictionary<T, string>();
            // On an enum, the public static fields are exactly its members; the value__ field that
            // holds an instance's number is an instance field and is not returned.
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                // A member without a StringValueAttribute makes GetCustomAttribute return null,
                // and this line then throws. Two members sharing one number make Add throw on a
                // duplicate key. Both failures happen inside a static initializer, so Constant as
                // a whole then throws TypeInitializationException.
                dictionary.Add((T)field.GetValue(null), field.GetCustomAttribute<StringValueAttribute>().StringValue);
            }

            return dictionary;
        }
    }
}
