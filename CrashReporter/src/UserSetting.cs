/*
 * Keeps crash-reporter identifiers and preferences in the app's local settings.
 * CreateDefaultSetting must run first. It loads or creates a machine GUID that persists across
 * runs and creates a new session GUID on every call. It caches both, with the process ID, in
 * static fields that the getters return; these stay null until then. ResetCRSessionIds copies the
 * cached session and process IDs to the "last" keys, which Utils.GetLogFileName reads to build a
 * log file name.
 */
using System;
using System.Collections.Generic;
using Windows.Storage;
using Windows.System.Diagnostics;

namespace CrashReporter
{
    internal class UserSetting
    {
        #region class members
        private static string machineGuid;
        private static string crSessionId;
        private static string processId;
        #endregion

        #region public methods
        /// <summary>
        /// Creates user setting
        /// </summary>
        public static void CreateDefaultSetting()
        {
            machineGuid = GetCRLocalSetting<string>(Constant.UserSettingDictionary[Constant.UserSetting.MachineGuid]);
            // An empty or whitespace stored value counts as absent and is replaced with a fresh
            // GUID, which is then saved.
            if (string.IsNullOrWhiteSpace(machineGuid))
            {
                machineGuid = Guid.NewGuid().ToString();
                CreateCRLocalSetting(Constant.UserSettingDictionary[Constant.UserSetting.MachineGuid], machineGuid);
            }

            string sessionID = Guid.NewGuid().ToString();
            // The new session ID is saved to settings as well as cached, overwriting any earlier
            // value under that key.
            CreateCRLocalSetting(Constant.SessionSettingDictionary[Constant.SessionSetting.CRSessionId], sessionID);
            crSessionId = sessionID;
            processId = ProcessDiagnosticInfo.GetForCurrentProcess().ProcessId.ToString();
        }

        /// <summary>
        /// Gets machine guid
        /// </summary>
        public static string GetMachineGuid()
        {
            return machineGuid;
        }

        /// <summary>
        /// Gets current CR session id
        /// </summary>
        public static string GetCurrentCRSessionId()
        {
            return crSessionId;
        }

        /// <summary>
        /// Gets current process id
        /// </summary>
        public static string GetCurrentProcessId()
        {
            return processId;
        }

        /// <summary>
        /// Creates local setting
        /// </summary>
        /// <param name="key">Key of the settings</param>
        /// <param name="value">Value of the settings</param>
        public static void CreateCRLocalSetting<T>(string key, T value)
        {
            ApplicationData.Current.LocalSettings.Values[key] = value;
        }

        public static T GetCRLocalSetting<T>(string key)
        {
            var value = ApplicationData.Current.LocalSettings.Values[key];
            // A missing setting comes back as null. For bool it becomes false; for any other value
            // type the cast below throws. A stored value of another type throws
            // InvalidCastException.
            if (value == null && typeof(T) == typeof(Boolean))
            {
                return (T)(object)false;
            }

            return (T)value;
        }

        public static void DeleteCRLocalSetting(string key)
        {
            // The result of Remove is discarded, so removing an absent key raises no error.
            _ = ApplicationData.Current.LocalSettings.Values.Remove(key);
        }

        /// <summary>
        /// To clear all user setting
        /// </summary>
        public static bool ClearUserSetting()
        {
            try
            {
                var localSettings = ApplicationData.Current.LocalSettings;
                // Sets three flags to false, the email to empty, and ShowDialogNextLaunch, which
                // uses a literal key, to false. The machine GUID and session keys are left alone.
                localSettings.Values[Constant.UserSettingDictionary[Constant.UserSetting.NeverAsk]] = false;
                localSettings.Values[Constant.UserSettingDictionary[Constant.UserSetting.ContactPermission]] = false;
                localSettings.Values[Constant.UserSettingDictionary[Constant.UserSetting.HighbeamSessionIdPermission]] = false;
                localSettings.Values[Constant.UserSettingDictionary[Constant.UserSetting.EmailId]] = string.Empty;
                localSettings.Values["ShowDialogNextLaunch"] = false;
                return true;
            }
            catch (Exception)
            {
                // Any failure while writing is reported as false rather than thrown.
                return false;
            }
        }

        /// <summary>
        /// Stores the current CR session and process ID as the last ones
        /// </summary>
        public static void ResetCRSessionIds()
        {
            CreateCRLocalSetting(Constant.SessionSettingDictionary[Constant.SessionSetting.LastCRSessionId], crSessionId);
            CreateCRLocalSetting(Constant.SessionSettingDictionary[Constant.SessionSetting.LastProcessId], processId);
        }
        #endregion
    }
}
