/*
 * Keeps the crash-reporting state for the whole process in one shared instance and connects the
 * app's unhandled exceptions to crash-log writing. CrashReporterInitialize reads the stored
 * per-package opt-out value and the user's send preference, normalizes the locale and session id,
 * registers handlers for XAML unhandled exceptions and unobserved task exceptions, and checks
 * whether the previous process left a dump file. When an exception arrives, the handlers append it
 * to the crash log and copy the current session id into the last-session key. On a later launch
 * ShowErrorMessageLastRun finds those logs and, by the stored preference and silent-send flags,
 * sends them, deletes them or asks the user through a dialog. Most API methods first reset
 * LastErrorCode to success and fail with a not-initialized code until initialization has set
 * IsCrashReporterInitialized, so callers read the outcome through GetCRLastError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using CrashReporter;
using Windows.ApplicationModel;
using Windows.Storage;
using Microsoft.UI.Xaml;
using System.IO;

namespace CrashReporter
{
  /// <summary>
  /// Single instance reached through Instance; the private constructor stops other code from
  /// creating more, so every field below is shared by all callers.
  /// </summary>
  internal sealed class CRHandler
  {
    /// <summary>
    /// Built when the type is first used, just before the static constructor body sets up the trace
    /// file.
    /// </summary>
    private static readonly CRHandler instance = new CRHandler();

    private string applicationDisplayName;
    private string crHighbeamSessionId;
    private string applicationLocale;
    /// <summary>
    /// Set in this class only by CheckLastSessionCrashed, when the previous process's dump file is
    /// found; stays null otherwise.
    /// </summary>
    private string lastCrashSessionId;
    private bool silentSend;
    private bool noticeShown;
    private bool isCrashReporterInitialized;
    /// <summary>
    /// Each guarded API call overwrites this, so it only describes the most recent call.
    /// </summary>
    private ERROR_CR lastErrorCode;
    /// <summary>
    /// Stays null unless debugLog.txt exists in the temporary folder; every trace write below
    /// checks for null first, so tracing is skipped when it is null.
    /// </summary>
    internal static StorageFile logFile = null;
    
    /// <summary>
    /// Blocks on each storage call with Wait, so the trace file exists before any member runs. A
    /// file named debugLog.txt in the app's temporary folder acts only as a switch; the trace
    /// itself is written to CRHandler.txt.
    /// </summary>
    static CRHandler()
    {
      StorageFolder local = Windows.Storage.ApplicationData.Current.TemporaryFolder;

      var task = local.TryGetItemAsync("debugLog.txt").AsTask();
      task.Wait();

      var item = task.Result;
      if (item != null)
      {
        // ReplaceExisting empties any earlier trace, so each process start begins a fresh
        // CRHandler.txt.
        var createFileTask = local.CreateFileAsync("CRHandler.txt", CreationCollisionOption.ReplaceExisting).AsTask();
        createFileTask.Wait();
        logFile = createFileTask.Result;
        FileIO.WriteTextAsync(logFile, "Inside in CRHandler\n").AsTask().Wait();
      }
    }
    private CRHandler() { }

    public static CRHandler Instance
    {
      get
      {
        return instance;
      }
    }

    public string CRHighbeamSessionId
    {
      get
      {
        return crHighbeamSessionId;
      }

      set
      {
        crHighbeamSessionId = value;
      }
    }

    public string ApplicationDisplayName
    {
      get
      {
        return applicationDisplayName;
      }

      set
      {
        applicationDisplayName = value;
      }
    }

    public string ApplicationLocale
    {
      get
      {
        return applicationLocale;
      }

      set
      {
        applicationLocale = value;
      }
    }

    public string LastCrashSessionId
    {
      get
      {
        return lastCrashSessionId;
      }

      set
      {
        lastCrashSessionId = value;
      }
    }

    public bool SilentSend {
      get {
        return silentSend;
      }
      set {
        silentSend = value;
      }
    }

    public bool NoticeShown {
      get {
        return noticeShown;
      }
      set {
        noticeShown = value;
      }
    }

    public bool IsCrashReporterInitialized {
      get {
        return isCrashReporterInitialized;
      }
      set {
        isCrashReporterInitialized = value;
      }
    }

    public ERROR_CR LastErrorCode {
      get {
        return lastErrorCode;
      }
      set {
        lastErrorCode = value;
      }
    }


    /// <summary>
    /// Windows Error Reporting call that attaches a key/value pair to reports for this process;
    /// initialization uses it to tag those reports with the session id.
    /// </summary>
    [DllImport("Kernel32.dll")]
    private static extern int WerRegisterCustomMetadata([MarshalAs(UnmanagedType.LPWStr)] string key, [MarshalAs(UnmanagedType.LPWStr)] string value);

    /// <summary>
    /// Returns the stored session id, or null when the locale can't be mapped. The two opt-out
    /// paths also return the id and mark the reporter initialized, but they return before the
    /// exception handlers are registered, so no crashes are captured in those cases.
    /// </summary>
    public string CrashReporterInitialize(string applicationLocale, string highbeamSessionId, bool silentSend, bool noticeShown)
    {
      if (null != logFile)
      {
        FileIO.AppendLinesAsync(logFile, new List<string>() { "Inside CrashReporterInitialize" }).AsTask().Wait();
      }
        
      // Resetting Last Error Code
      LastErrorCode = ERROR_CR.ERROR_CR_SUCCESS;

      string displayName = PackageInfo.DisplayName;
      string version = PackageInfo.Version;

      // Runs on the thread pool without being awaited, so initialization goes on at once while the
      // background service starts.
      Task.Run(() =>
      {
        // Launch Background App Service
        CRAppService.StartBackGroundTask();
        return;
      });

      // Default settings are created first so the session id and preference reads below find
      // values.
      UserSetting.CreateDefaultSetting();
      string crSessionId = UserSetting.GetCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.CRSessionId]);

      // The key joins display name and version, for example "MyApp;1.2.0". Null means this version
      // has no entry yet: it is stored as "1" and the user settings are cleared. "0" means the
      // product is opted out.
      string optOutStatusString = UserSetting.GetCRLocalSetting<string>(displayName+";"+version);
      if (null != logFile)
      {
        FileIO.AppendTextAsync(logFile, "Product preferences:-" + optOutStatusString).AsTask().Wait();
      }

      if (optOutStatusString == null) {
        UserSetting.CreateCRLocalSetting<string>(displayName + ";" + version, "1");
        UserSetting.ClearUserSetting();
      }
      else if ("0".Equals(optOutStatusString)) {
        if (null != logFile)
        {
          FileIO.AppendTextAsync(logFile, "Crash Reporter OPT-OUT\n").AsTask().Wait();
        }
        // Marks the reporter initialized even on opt-out, so other API calls don't fail with
        // not-initialized.
        LastErrorCode = ERROR_CR.ERROR_CR_OPTED_OUT;
        IsCrashReporterInitialized = true;

        return crSessionId;
      }

      // NeverAsk true with LastSendStatus false is the pair GetCRUserPreferences reports as NEVER;
      // passing silentSend as true skips this check.
      if (!silentSend && UserSetting.GetCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.NeverAsk]) &&
        !UserSetting.GetCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.LastSendStatus])) {

        if (null != logFile)
        {
          FileIO.AppendTextAsync(logFile, "User OPT-OUT\n").AsTask().Wait();
        }
        LastErrorCode = ERROR_CR.ERROR_CR_USER_OPTED_OUT;
        IsCrashReporterInitialized = true;
        return crSessionId;
      }

      // Blank locales fall back to en-US, and a null or whitespace-only session id becomes empty,
      // so the trimming step below is skipped and CRHighbeamSessionId keeps its earlier value.
      if (string.IsNullOrWhiteSpace(applicationLocale))
      {
        applicationLocale = "en-US";
      }

      if (string.IsNullOrWhiteSpace(highbeamSessionId))
      {
        highbeamSessionId = string.Empty;
      }

      var clientLocale = GetClientLocaleForGivenAppLocale(applicationLocale);

      // Returning here leaves IsCrashReporterInitialized false, so every guarded call fails
      // afterwards, although the background task and the default settings were already set up
      // above.
      if (string.IsNullOrWhiteSpace(clientLocale)) {

        if (null != logFile)
        {
          FileIO.AppendTextAsync(logFile, "Locale not supported\n").AsTask().Wait();
        }
        LastErrorCode = ERROR_CR.ERROR_CR_LOCALE_NOT_SUPPORTED;
        return null;
      }

      if (null != logFile)
      {
        var list = new List<string>();
        list.Add("Application Locale: " + clientLocale);
        if (!string.IsNullOrWhiteSpace(highbeamSessionId))
        {
          list.Add("HighBeam SessionId: "+ highbeamSessionId);
        }
        list.Add("Silent Send : " + silentSend.ToString());
        list.Add("Notice Shown : " + noticeShown.ToString());
        FileIO.AppendLinesAsync(logFile, list).AsTask().Wait();
      }

      ApplicationLocale = clientLocale;
      
      // Trim highbeam session id to 50 char
      if (!string.IsNullOrWhiteSpace(highbeamSessionId)) {
        highbeamSessionId = highbeamSessionId.Trim();
        // For example "  abc " becomes "abc", and a 70-character id keeps only its first 50
        // characters.
        highbeamSessionId = highbeamSessionId.Substring(0, Math.Min(50, highbeamSessionId.Length));
        CRHighbeamSessionId = highbeamSessionId;
      }

      if (null != logFile)
      {
        FileIO.AppendTextAsync(logFile, "HighBeamSessionId:-" + CRHighbeamSessionId + "\n").AsTask().Wait();
      }

      ApplicationDisplayName = PackageInfo.DisplayName;

      SilentSend = silentSend;
      NoticeShown = noticeShown;

      // Handlers are added only on this path. Application.Current must already exist, so this runs
      // after the XAML application is created; a second successful call adds the handlers again,
      // and each exception is then processed once per registration.
      Microsoft.UI.Xaml.Application.Current.UnhandledException += new Microsoft.UI.Xaml.UnhandledExceptionEventHandler(OnUnhandledExceptionFilter);
      TaskScheduler.UnobservedTaskException += UnobservedTaskException;
      
      // Uses the same settings key name and session id that the crash logs use, so system error
      // reports and these logs carry one id.
      WerRegisterCustomMetadata(Constant.SessionSettingDictionary[Constant.SessionSetting.CRSessionId], crSessionId);
      Instance.IsCrashReporterInitialized = true;

      // The log records the mapped clientLocale, as SetCRLocale does.
      FileUtils.CreateCrashLogFile(clientLocale, CRHighbeamSessionId);
      // Sets LastCrashSessionId when the previous process left a dump, which GetLastCrashSessionId
      // then returns.
      CheckLastSessionCrashed();
      if (null != logFile)
      {
        FileIO.AppendTextAsync(logFile, "CrashReporter init successfully\n").AsTask().Wait();
      }

      return crSessionId;
    }

    /// <summary>
    /// Needs no prior initialization; the return value comes from UserSetting.ClearUserSetting, and
    /// a false result also sets the clear-failed error code.
    /// </summary>
    internal bool ClearCRSetting()
    {
      LastErrorCode = ERROR_CR.ERROR_CR_SUCCESS;

      if (null != logFile)
      {
        FileIO.AppendTextAsync(logFile, "Inside ClearCRSetting\n").AsTask().Wait();
      }

      bool ret = UserSetting.ClearUserSetting();

      if (!ret)
      {
        LastErrorCode = ERROR_CR.ERROR_CR_CLEAR_USER_SETTING_FAILED;
      }

      return ret;
    }

    internal ERROR_CR GetCRLastError()
    {
      return LastErrorCode;
    }

    /// <summary>
    /// Text is cut to the smallest of dataLength, the string's length and 4096. For example "hello
    /// world" with dataLength 5 stores "hello", and a 6000-character string with dataLength 10000
    /// stores 4096 characters. Encoding.ASCII turns any non-ASCII character into '?'.
    /// </summary>
    internal bool AddCRCustomData(string customData, int dataLength) {
      LastErrorCode = ERROR_CR.ERROR_CR_SUCCESS;

      if (!IsCrashReporterInitialized) {
        if (null != logFile)
        {
          FileIO.AppendTextAsync(logFile, "CrashReporter not initialize\n").AsTask().Wait();
        }
        LastErrorCode = ERROR_CR.ERROR_CR_NOT_INITIALIZED;
        return false;
      }

      // Validation
      if (string.IsNullOrWhiteSpace(customData) || 0 >= dataLength) {
        if (null != logFile)
        {
          FileIO.AppendTextAsync(logFile, "Custom Data Failed due to bad length\n").AsTask().Wait();
        }
        LastErrorCode = ERROR_CR.ERROR_CR_CD_BAD_LENGTH;
        return false;
      }

      int adjustedDataLength = Math.Min(Math.Min(dataLength, customData.Length), 4096);
      bool result = FileUtils.AddApplicationCustomData(Encoding.ASCII.GetBytes(customData.Substring(0, adjustedDataLength)));
      if (!result) {
        if (null != logFile)
        {
          FileIO.AppendTextAsync(logFile, "File Operation Failed\n").AsTask().Wait();
        }
        LastErrorCode = ERROR_CR.ERROR_CR_CD_FILE_OPERATION_FAILED;
      }

      return result;
    }

    /// <summary>
    /// Reads the current id from settings each time; null with a not-initialized error before
    /// initialization.
    /// </summary>
    internal string GetCRSessionId() {
      LastErrorCode = ERROR_CR.ERROR_CR_SUCCESS;

      if (!IsCrashReporterInitialized) {
        LastErrorCode = ERROR_CR.ERROR_CR_NOT_INITIALIZED;
        return null;
      }

      return UserSetting.GetCurrentCRSessionId();
    }

    /// <summary>
    /// Declared async void, so callers can't await it or see when it finishes. It moves the last
    /// dump file, loads the stored preferences, and then handles the previous session's logs in one
    /// of three ways: send, delete or ask.
    /// </summary>
    public async void ShowErrorMessageLastRun()
    {
      if (null != logFile)
      {
        FileIO.AppendTextAsync(logFile, "Inside ShowErrorMessageLastRun\n").AsTask().Wait();
      }
      LastErrorCode = ERROR_CR.ERROR_CR_SUCCESS;

      if (!IsCrashReporterInitialized)
      {
        LastErrorCode = ERROR_CR.ERROR_CR_NOT_INITIALIZED;
        return;
      }

      if (null != logFile)
      {
        FileIO.AppendTextAsync(logFile, "Getting All CR Setting value\n").AsTask().Wait();
      }

      // Awaited before the settings are read, so the dump file is moved before the log check
      // below.
      await CRAppService.MoveLastCrashDumpFile();

      UserSetting.GetCRLocalSetting<string>("LastExceptionMessage");
      bool neverAsk = UserSetting.GetCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.NeverAsk]);
      bool lastSendStatus = UserSetting.GetCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.LastSendStatus]);
      bool contactPermissionFlag = UserSetting.GetCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.ContactPermission]);
      bool hbSessionIdFlag = UserSetting.GetCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.HighbeamSessionIdPermission]);
      string emailid = UserSetting.GetCRLocalSetting<string>(Constant.UserTagDictionary[Constant.UserTag.EmailId]);

      string fileName = Utils.GetLogFileName();

      string currentCrSessionId = UserSetting.GetCurrentCRSessionId();
      string lastCRSessionID = UserSetting.GetCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.LastCRSessionId]);

      // With no last session id yet, the current session and process ids are stored as the last
      // ones, and the method ends without any dialog.
      if (null == lastCRSessionID)
      {
        UserSetting.CreateCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.LastCRSessionId], currentCrSessionId);
        UserSetting.CreateCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.LastProcessId], UserSetting.GetCurrentProcessId());
        return;
      }

      // The crash folder sits beside LocalFolder: for a LocalFolder of ...\Packages\App\LocalState
      // the path becomes ...\Packages\App\<crash folder>\<last session id>.
      string localFolder = Directory.GetParent(Windows.Storage.ApplicationData.Current.LocalFolder.Path).FullName;
      string crashLogFileLocation = localFolder + System.IO.Path.DirectorySeparatorChar +
        Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogFolderName] + System.IO.Path.DirectorySeparatorChar + lastCRSessionID;
      string fullLogFileName = fileName + Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogExtension];

      if (null != logFile)
      {
        FileIO.AppendTextAsync(logFile, "Full Log File Name:- " + fullLogFileName + "\n").AsTask().Wait();
      }

      // If the last session left no log file and dump, the session ids are reset and nothing is
      // sent or shown.
      if ((null != lastCRSessionID) && !FileUtils.CheckCrashFileAndDumpExist(crashLogFileLocation, fullLogFileName))
      {
        UserSetting.ResetCRSessionIds();
        return;
      }

      if (null != logFile)
      {
        FileIO.AppendTextAsync(logFile, "ShowDialoNextLaunch\n").AsTask().Wait();
      }
      // Silent send with the notice already shown, or the ALWAYS pair (NeverAsk and LastSendStatus
      // both true), sends the logs without a dialog. The email is blanked unless contact
      // permission was stored.
      if ((SilentSend && NoticeShown) || (neverAsk && lastSendStatus))
      {
        if (!contactPermissionFlag)
        {
          emailid  = string.Empty;
        }

        UserSetting.ResetCRSessionIds();
        await FileUtils.AppendUserDataAndProcessCrashLogs(emailid, string.Empty, hbSessionIdFlag, lastCRSessionID, fileName).ConfigureAwait(false);
      }
      else if (neverAsk && !lastSendStatus)
      {
        await FileUtils.DeleteLogFolder(lastCRSessionID).ConfigureAwait(false);
        UserSetting.ResetCRSessionIds();
      }
      else
      {
        if (null != logFile)
        {
          FileIO.AppendTextAsync(logFile, "Going to Show Crash Dialog\n").AsTask().Wait();
        }
        // CRDialog.hostWindow must already hold content, since its XamlRoot is read here.
        var crDialog = new CRDialog(ApplicationLocale, ApplicationDisplayName);
        crDialog.XamlRoot = CRDialog.hostWindow.Content.XamlRoot;
        await crDialog.ShowAsync();
        // Closing the dialog and choosing Don't Send are handled the same way. The last session id
        // is read again before the reset, its folder is deleted, and the remaining crash logs are
        // processed on the thread pool.
        if (crDialog.Result == CRDialogResult.ClosedByUser)
        {
          string closedCRSessionId = UserSetting.GetCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.LastCRSessionId]);
          UserSetting.ResetCRSessionIds();
          await FileUtils.DeleteLogFolder(closedCRSessionId).ConfigureAwait(false);
          await Task.Run(() => CRAppService.ProcessCrashLogs()).ConfigureAwait(false);
        }
        else if (crDialog.Result == CRDialogResult.DontSend)
        {
          string closedCRSessionId = UserSetting.GetCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.LastCRSessionId]);
          UserSetting.ResetCRSessionIds();
          await FileUtils.DeleteLogFolder(closedCRSessionId).ConfigureAwait(false);
          await Task.Run(() => CRAppService.ProcessCrashLogs()).ConfigureAwait(false);
        }
        else if (crDialog.Result == CRDialogResult.SendReport)
        {
          // The user's choice is saved first; the permissions, email and comments from the dialog
          // then replace the stored values for this send.
          crDialog.SaveUserPreference(true, CRDialogResult.SendReport);
          contactPermissionFlag = crDialog.ContactPermissionFlag;
          hbSessionIdFlag = crDialog.HBSessionIdPermissionFlag;
          emailid = crDialog.EmailAddressText;
          string userComments = crDialog.CommentBoxText; 
          if (!contactPermissionFlag)
          {
            emailid = string.Empty;
          }
          
          if (null != logFile)
          {
            FileIO.AppendTextAsync(logFile, "Crash Id:- " + lastCRSessionID + "\n").AsTask().Wait();
          }

          UserSetting.ResetCRSessionIds();
          await FileUtils.AppendUserDataAndProcessCrashLogs(emailid, userComments, hbSessionIdFlag, lastCRSessionID, fileName).ConfigureAwait(false);
        }
      }
    }

    /// <summary>
    /// Blank input becomes empty so Trim can't be called on null; names are then trimmed and capped
    /// at 50 characters, for example a 60-character name keeps its first 50.
    /// </summary>
    public bool SetCRDisplayName(string applicationDisplayName)
    {
      LastErrorCode = ERROR_CR.ERROR_CR_SUCCESS;

      if (!IsCrashReporterInitialized) {
        LastErrorCode = ERROR_CR.ERROR_CR_NOT_INITIALIZED;
        return false;
      }

      if (string.IsNullOrWhiteSpace(applicationDisplayName))
      {
        applicationDisplayName = string.Empty;
      }

      // Trim application display name to 50 char
      applicationDisplayName = applicationDisplayName.Trim();
      applicationDisplayName = applicationDisplayName.Substring(0, Math.Min(50, applicationDisplayName.Length));
      ApplicationDisplayName = applicationDisplayName;

      return true;
    }

    /// <summary>
    /// Trimmed and capped at 50 characters like the display name; the new value is also appended to
    /// the crash log through FileUtils.
    /// </summary>
    public bool SetCRHighbeamSessionId(string hbSessionId)
    {
      LastErrorCode = ERROR_CR.ERROR_CR_SUCCESS;

      if (!IsCrashReporterInitialized) {
        LastErrorCode = ERROR_CR.ERROR_CR_NOT_INITIALIZED;
        return false;
      }

      if (string.IsNullOrWhiteSpace(hbSessionId))
      {
        hbSessionId = string.Empty;
      }

      hbSessionId = hbSessionId.Trim();
      hbSessionId = hbSessionId.Substring(0, Math.Min(50, hbSessionId.Length));

      CRHighbeamSessionId = hbSessionId;

      FileUtils.AppendHighbeamSessionId(CRHighbeamSessionId);

      return true;
    }

    /// <summary>
    /// Blank input falls back to en-US. An unsupported locale leaves ApplicationLocale unchanged
    /// and returns false with the locale error.
    /// </summary>
    public bool SetCRLocale(string appLocale)
    {
      LastErrorCode = ERROR_CR.ERROR_CR_SUCCESS;

      if (!IsCrashReporterInitialized) {
        LastErrorCode = ERROR_CR.ERROR_CR_NOT_INITIALIZED;
        return false;
      }

      if (string.IsNullOrWhiteSpace(appLocale))
      {
        appLocale = "en-US";
      }

      var clientLocale = GetClientLocaleForGivenAppLocale(appLocale);

      if (string.IsNullOrWhiteSpace(clientLocale))
      {
        LastErrorCode = ERROR_CR.ERROR_CR_LOCALE_NOT_SUPPORTED;
        return false;
      }

      ApplicationLocale = clientLocale;
      FileUtils.AppendApplicationLocale(clientLocale);
      return true;
    }

    /// <summary>
    /// Each preference is stored as a NeverAsk and LastSendStatus pair: NEVER is (true, false), ASK
    /// is (false, false), ALWAYS is (true, true). When SilentSend and NoticeShown are both set, the
    /// product decides and the call is refused.
    /// </summary>
    public bool SetCRUserPreferences(USER_PREFERENCES userPreferences)
    {
      LastErrorCode = ERROR_CR.ERROR_CR_SUCCESS;
      bool status = false;

      if (!IsCrashReporterInitialized)
      {
        LastErrorCode = ERROR_CR.ERROR_CR_NOT_INITIALIZED;
        return status;
      }

      if (SilentSend && NoticeShown)
      {
        LastErrorCode = ERROR_CR.ERROR_CR_PRODUCT_SET_ALWAYS;
        return status;
      }

      if (USER_PREFERENCES.NEVER == userPreferences)
      {
        UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.NeverAsk], true);
        UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.LastSendStatus], false);
        status = true;
      }
      else if (USER_PREFERENCES.ASK == userPreferences)
      {
        UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.NeverAsk], false);
        UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.LastSendStatus], false);
        status = true;
      }
      else if (USER_PREFERENCES.ALWAYS == userPreferences)
      {
        UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.NeverAsk], true);
        UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.LastSendStatus], true);
        status = true;
      }
      else
      {
        LastErrorCode = ERROR_CR.ERROR_CR_PARAMETERS_NOT_VAILD;
      }

      return status;
    }

    /// <summary>
    /// Reads the pair back: (true, false) gives NEVER, any pair with NeverAsk false gives ASK, and
    /// (true, true) gives ALWAYS, so every combination maps to a value. Before initialization the
    /// result is ERROR.
    /// </summary>
    public USER_PREFERENCES GetCRUserPreferences()
    {
      LastErrorCode = ERROR_CR.ERROR_CR_SUCCESS;
      USER_PREFERENCES pref = USER_PREFERENCES.ASK;

      if (!IsCrashReporterInitialized)
      {
        LastErrorCode = ERROR_CR.ERROR_CR_NOT_INITIALIZED;
        return USER_PREFERENCES.ERROR;
      }

      if (UserSetting.GetCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.NeverAsk])
        && !UserSetting.GetCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.LastSendStatus]))
      {
        pref = USER_PREFERENCES.NEVER;
      }
      else if (!UserSetting.GetCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.NeverAsk]))
      {
        pref = USER_PREFERENCES.ASK;
      }
      else if (UserSetting.GetCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.NeverAsk])
        && UserSetting.GetCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.LastSendStatus]))
      {
        pref = USER_PREFERENCES.ALWAYS;
      }
      return pref;
    }

    /// <summary>
    /// Null when the previous process left no matching dump, or when initialization hasn't run.
    /// </summary>
    public string GetLastCrashSessionId()
    {
      LastErrorCode = ERROR_CR.ERROR_CR_SUCCESS;
      if (!IsCrashReporterInitialized)
      {
        LastErrorCode = ERROR_CR.ERROR_CR_NOT_INITIALIZED;
        return null;
      }

      return LastCrashSessionId;
    }

    /// <summary>
    /// Maps a locale by its first two letters, case-insensitively: "de-AT" gives "de-DE", and
    /// "nn-NO" and "nb" both give "nb-NO". Chinese needs the whole trimmed string to match, so
    /// "zh-cn" gives "zh-CN" while "zh-Hans-CN" gives an empty string, which callers treat as
    /// unsupported. Null input throws; both callers here replace blank input with en-US first.
    /// </summary>
    public string GetClientLocaleForGivenAppLocale(string applicationLocale) {
      // Input is trimmed and cut to 10 characters before the language code and the Chinese forms
      // are compared.
      applicationLocale = applicationLocale.Trim();
      applicationLocale = applicationLocale.Substring(0, Math.Min(10, applicationLocale.Length));
      string lang = applicationLocale.Substring(0, Math.Min(2, applicationLocale.Length)).ToLower();

      if ("en".Equals(lang)) {
        return "en-US";
      }
      else if ("cs".Equals(lang)) {
        return "cs-CZ";
      }
      else if ("da".Equals(lang)) {
        return "da-DK";
      }
      else if ("de".Equals(lang)) {
        return "de-DE";
      }
      else if ("es".Equals(lang)) {
        return "es-ES";
      }
      else if ("fi".Equals(lang)) {
        return "fi-FI";
      }
      else if ("fr".Equals(lang)) {
        return "fr-FR";
      }
      else if ("hu".Equals(lang)) {
        return "hu-HU";
      }
      else if ("it".Equals(lang)) {
        return "it-IT";
      }
      else if ("ja".Equals(lang)) {
        return "ja-JP";
      }
      else if ("ko".Equals(lang)) {
        return "ko-KR";
      }
      else if ("nb".Equals(lang) || "nn".Equals(lang)) {
        return "nb-NO";
      }
      else if ("nl".Equals(lang)) {
        return "nl-NL";
      }
      else if ("pl".Equals(lang)) {
        return "pl-PL";
      }
      else if ("pt".Equals(lang)) {
        return "pt-BR";
      }
      else if ("ro".Equals(lang)) {
        return "ro-RO";
      }
      else if ("ru".Equals(lang)) {
        return "ru-RU";
      }
      else if ("sv".Equals(lang)) {
        return "sv-SE";
      }
      else if ("tr".Equals(lang)) {
        return "tr-TR";
      }
      else if ("uk".Equals(lang)) {
        return "uk-UA";
      }
      else if ("zu".Equals(lang)) {
        return "zu-ZA";
      }

      //Chinese
      if("zh-cn".Equals(applicationLocale.ToLower())) {
        return "zh-CN";
      }
      else if("zh-tw".Equals(applicationLocale.ToLower())) {
        return "zh-TW";
      }

      return string.Empty;
    }



    private void dummyUnhandledExceptionFilter(Object send, Microsoft.UI.Xaml.UnhandledExceptionEventArgs e)
    {
    }

    /// <summary>
    /// Wraps the event's message around the original exception and passes it on for logging.
    /// e.Handled is not changed, so the event's default outcome stands.
    /// </summary>
    private void OnUnhandledExceptionFilter(Object sender, Microsoft.UI.Xaml.UnhandledExceptionEventArgs e)
    {
      if (null != logFile)
      {
        FileIO.AppendLinesAsync(logFile, new List<string>() { "Inside OnUnhandledExceptionFilter" }).AsTask().Wait();
      }
      Exception exception = new Exception(e.Message, e.Exception);
      ProcessApplicationException(exception);
    }
    /// <summary>
    /// The Observed flag only changes the trace line; both cases reach ProcessApplicationException.
    /// The message comes from e.ToString() rather than from the exception itself.
    /// </summary>
    private void UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
    {
      if (null != logFile)
      {
        FileIO.AppendLinesAsync(logFile, new List<string>() { "Inside UnobservedTaskException" }).AsTask().Wait();
      }
      if (e.Observed)
      {
        if (null != logFile)
        {
          FileIO.AppendLinesAsync(logFile, new List<string>() { "UnobservedTaskException Observed true" }).AsTask().Wait();
        }
      }
      else
      {
        if (null != logFile)
        {
          FileIO.AppendLinesAsync(logFile, new List<string>() { "UnobservedTaskException Observed false" }).AsTask().Wait();
        }
      }

      Exception exception = new Exception(e.ToString(), e.Exception);
      ProcessApplicationException(exception);
    }

    /// <summary>
    /// The exception is written to the crash log first. The current CRSessionId is then copied into
    /// LastCRSessionId, the key that ShowErrorMessageLastRun and CheckLastSessionCrashed read on
    /// the next launch.
    /// </summary>
    private void ProcessApplicationException(Exception exception)
    {
      if (null != logFile)
      {
        FileIO.AppendLinesAsync(logFile, new List<string>() { "Creating crash log file" }).AsTask().Wait();
      }
      FileUtils.AppendException(exception);
      if (null != logFile)
      {
        FileIO.AppendLinesAsync(logFile, new List<string>() { "crash log file created successfully" }).AsTask().Wait();
      }
      // Backup session id in last session id key
      UserSetting.CreateCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.LastCRSessionId], UserSetting.GetCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.CRSessionId]));
      UserSetting.CreateCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.LastProcessId], UserSetting.GetCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.LastProcessId]));
    }

    /// <summary>
    /// Looks in the crash folder beside LocalFolder for a dump named after the display name and the
    /// last process id, for example "MyApp.exe.1234.dmp".
    /// </summary>
    private void CheckLastSessionCrashed()
    {
      string localFolder = Directory.GetParent(Windows.Storage.ApplicationData.Current.LocalFolder.Path).FullName;
      string crDumpLocation = localFolder + System.IO.Path.DirectorySeparatorChar +
        Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogFolderName] + System.IO.Path.DirectorySeparatorChar + Constant.CrashLogFileDictionary[Constant.CrashLogFile.CRCrashDumpFolderName];

      string crSessionId = UserSetting.GetCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.LastCRSessionId]);
      string processId = UserSetting.GetCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.LastProcessId]);

      // Without both a last session id and a last process id, no dump name can be built, so the
      // check is skipped.
      if (string.IsNullOrWhiteSpace(crSessionId) || string.IsNullOrWhiteSpace(processId))
      {
        return;
      }
      string crDumpFilePath = System.IO.Path.Combine(crDumpLocation, PackageInfo.DisplayName + ".exe" + "." + processId + ".dmp");
      if (null != logFile)
      {
        FileIO.AppendLinesAsync(logFile, new List<string>() { "crashDumpFilePath:- ", crDumpFilePath }).AsTask().Wait();
      }
      // GetFileFromPathAsync throws when the file is missing, and Wait wraps that failure. The
      // catch swallows it, so LastCrashSessionId simply stays unset.
      try
      {
        var task = StorageFile.GetFileFromPathAsync(crDumpFilePath).AsTask();
        task.Wait();
        var crashDumpFile = task.Result;
        //if crashdump exits then mark crash session id is set
        if (null != crashDumpFile)
        {
          if (null != logFile)
          {
            FileIO.AppendLinesAsync(logFile, new List<string>() { "Last Session Crashed", crSessionId }).AsTask().Wait();
          }
          LastCrashSessionId = crSessionId;
        }
      }
      catch (Exception)
      {
      }
    }
  }
}
