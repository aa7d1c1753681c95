using System.Text.RegularExpressions;

namespace CrashReporter
{
    /// <summary>
    /// String helpers for log names, XML text and GUID checks.
    /// </summary>
    internal class Utils
    {
        #region public methods
        /// <summary>
        /// Gets log file name
        /// </summary>
        public static string GetLogFileName()
        {
            // Uses the saved last session id, not the current one, so the name points to the
            // previous run's log; call CreateDefaultSetting first, or the machine id is null.
            var machineGuid = UserSetting.GetMachineGuid();
            var lastCrSessionId = UserSetting.GetCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.LastCRSessionId]);
            return Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogPrefix] + machineGuid + "_" + lastCrSessionId;
        }

        /// <summary>
        /// Conforms any string which contains forbidden XML characters to XML standards
        /// Not possible to replace via replacedAuxDump as &,<,>,",' chars may also present in replacedAuxDump struct
        /// </summary>
        public static string ConformXmlString(string data)
        {
            // Replace XML forbidden characters
            // Can use HTML encoding alternatively. Eg. System.Net.WebUtility.HtmlEncode(data);
            // But chose custom encoding because it looks cleaner in XML format
            if (!string.IsNullOrWhiteSpace(data))
            {
                // "&" must be replaced first; done later, it would re-escape the ampersands added
                // by the other replacements.
                data = data.Replace("&", "&#38;").Replace("<", "&#60;").Replace(">", "&#62;").Replace("\"", "&#34;").Replace("'", "&#39;").Replace(@"\", "&#92;");
            }

            return data;
        }

        /// <summary>
        /// Match a given pattern
        /// </summary>
        /// <param name="expression">Expression to be match</param>
        public static bool IsGUID(string expression)
        {
            // Null returns false instead of throwing.
            if (expression != null)
            {
                // Accepts only the hyphenated 8-4-4-4-12 form with no braces, for example
                // "3f2504e0-4f89-11d3-9a0c-0305e82c3301".
                var guidregex = new Regex("^([0-9A-Fa-f]{8}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{4}[-][0-9A-Fa-f]{12})$");
                return guidregex.IsMatch(expression);
            }
            return false;
        }
        #endregion
    }
}
