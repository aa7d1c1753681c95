using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;
using Microsoft.UI.Xaml.Media.Imaging;
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Resources.Core;
using Windows.Storage;
using Windows.System;
using Windows.UI.Popups;
using Microsoft.UI.Xaml;
namespace CrashReporter
{
    public sealed partial class CRDialog : ContentDialog
    {
        private string privacyPolicyLink;

        public CRDialogResult Result
        {
            get;
            set;
        }

        public string PrivacyPolicyLink
        {
            get { return privacyPolicyLink; }
            set { privacyPolicyLink = value; }
        }

        private string commentBoxText;

        public string CommentBoxText
        {
            get { return commentBoxText; }
            set { commentBoxText = value; }
        }

        private string commentBoxPlaceHolder;

        public string CommentBoxPlaceHolder
        {
            get { return commentBoxPlaceHolder; }
            set { commentBoxPlaceHolder = value; }
        }

        private string emailAddress;

        public string EmailAddressText
        {
            get { return emailAddress; }
            set { emailAddress = value; }
        }

        private string emailPlaceHolder;

        public string EmailPlaceHolder
        {
            get { return emailPlaceHolder; }
            set { emailPlaceHolder = value; }
        }

        private string invalidEmailId;

        public string InvalidEmailId
        {
            get { return invalidEmailId; }
            set { invalidEmailId = value; }
        }

        private bool contactPermissionFlag;

        public bool ContactPermissionFlag
        {
            get { return contactPermissionFlag; }
            set { contactPermissionFlag = value; }
        }

        private bool hbSessionIdPermissionFlag;

        public bool HBSessionIdPermissionFlag
        {
            get { return hbSessionIdPermissionFlag; }
            set { hbSessionIdPermissionFlag = value; }
        }

        private bool neverAskFlag;

        public bool NeverAskFlag
        {
            get { return neverAskFlag; }
            set { neverAskFlag = value; }
        }

        public static Window hostWindow;
        internal static StorageFile logFile;

        /// <summary>
        /// Runs once per process, before the first dialog is built, and blocks on each async
        /// storage call by waiting on the task. CRDialog.txt is created (replacing any earlier
        /// copy) only when debugLog.txt exists in the temporary folder; otherwise logFile stays
        /// null.
        /// </summary>
        static CRDialog()
        {
            var tempFolder = ApplicationData.Current.TemporaryFolder;
            Task<IStorageItem> debugLogTask = tempFolder.TryGetItemAsync("debugLog.txt").AsTask();
            debugLogTask.Wait();
            IStorageItem debugLogItem = debugLogTask.Result;
            if (debugLogItem != null)
            {
                Task<StorageFile> createLogFileTask = tempFolder.CreateFileAsync("CRDialog.txt", CreationCollisionOption.ReplaceExisting).AsTask();
                createLogFileTask.Wait();
                logFile = createLogFileTask.Result;
                FileIO.WriteTextAsync(logFile, "Inside in CRDialog \n").AsTask().Wait();
            }
        }

        /// <summary>
        /// The call order matters: the strings step sets EmailPlaceHolder and InvalidEmailId, which
        /// InitializeDialog and email validation read later. Both steps fill the bound properties
        /// before DataContext is assigned, so the bindings pick up those values when they attach.
        /// </summary>
        public CRDialog(string appLocale, string applicationDisplayName)
        {
            InitializeComponent();

            InitializeDialogStrings(appLocale, applicationDisplayName);

            InitializeDialog();

            DataContext = this;

            // Result starts as Nothing, so any close that no button handler has set up is
            // cancelled by CRDialog_Closing.
            Closing += CRDialog_Closing;
            Result = CRDialogResult.Nothing;
        }

        /// <summary>
        /// When we cancel the dialog, user should choose some valid option. 
        /// We should not allow to cancel the crash dialog.
        /// </summary>
        private void CRDialog_Closing(ContentDialog sender, ContentDialogClosingEventArgs args)
        {
            // The button handlers set Result before they call Hide. If that order were reversed,
            // Hide would be cancelled here and the dialog would stay open. The same rule blocks
            // Escape and any other close path while Result is Nothing.
            if (Result == CRDialogResult.Nothing)
            {
                args.Cancel = true;
            }
        }

        /// <summary>
        /// Initialize the dialog messages based upon application locale.
        /// </summary>
        private void InitializeDialogStrings(string appLocale, string applicationDisplayName)
        {
            // Setting the value for the language qualifier.
            // By doing this ResourceManager will load the resource (.resw) of the applicable locale.
            ResourceContext context = new ResourceContext();
            context.QualifierValues["Language"] = appLocale;

            // Get the "locale" specific resource from the CrashReporter/Resources subtree.
            ResourceMap resourceMap = ResourceManager.Current.MainResourceMap.GetSubtree("CrashReporter/Resources");

            SetCRDialogStrings(resourceMap, context, applicationDisplayName);

            SetCRDialogLearnMoreLink(resourceMap, context);

            SetCRDialogPrivacyPolicyLink(resourceMap, context, appLocale);

            SetCRDialogPolicyLink(resourceMap, context, appLocale);
        }

        /// <summary>
        /// Set the logo and dialog messages.
        /// </summary>
        private void SetCRDialogStrings(ResourceMap resourceMap, ResourceContext context, string applicationDisplayName)
        {
            // Setting the Logo.
            BitmapImage logo = new BitmapImage(PackageInfo.Logo);
            ApplicationLogo.Source = logo;

            // Setting the title of the Dialogue.
            if (applicationDisplayName.Length >= 40)
            {
                applicationDisplayName = applicationDisplayName.Substring(0, 37);
                applicationDisplayName = applicationDisplayName + "...";
            }

            // The title and crash message resources are format strings, and {0} receives the
            // shortened display name.
            string titleText = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.TitleText], context).ValueAsString;
            Title = String.Format(titleText, applicationDisplayName);

            // Set the Crash Message content.
            string crashMessageText = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.CrashMessageText], context).ValueAsString;
            CrashMessage.Text = String.Format(crashMessageText, applicationDisplayName);

            // Contact Permission String
            ContactPermission.Content = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.ContactPermissionText], context).ValueAsString;

            // Crash Report Message String
            CrashReportMessage.Text = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.CrashReportMessageText], context).ValueAsString;

            // Email Type String
            EmailPlaceHolder = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.EmailAddressText], context).ValueAsString;

            CommentBoxPlaceHolder = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.CommentBoxPlaceHolderText], context).ValueAsString;

            // Session id permission string
            HighbeamSessionIdPermission.Content = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.HighbeamSessionIdPermissionText], context).ValueAsString;

            // Please Tell Us string
            PleaseTell.Text = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.PleaseTellText], context).ValueAsString;

            // Send String Report
            SendButton.Content = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.SendReportText], context).ValueAsString;

            // Don't send Report String
            DontSendButton.Content = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.DontSendText], context).ValueAsString;

            // Don't Ask Don't Send  String
            DontSendDontAskButton.Content = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.DontSendDontAskText], context).ValueAsString;

            // Never Ask String
            NeverAsk.Content = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.NeverAskText], context).ValueAsString;

            InvalidEmailId = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.InvalidEmailId], context).ValueAsString;
        }

        /// <summary>
        /// Set the policy link.
        /// </summary>
        private void SetCRDialogPrivacyPolicyLink(ResourceMap resourceMap, ResourceContext context, string appLocale)
        {
            // Privacy policy string
            PrivacyPolicy1Text.Text = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.PrivacyPolicy1Text], context).ValueAsString;

            // Get only the region identifier; a locale without one gets none.
            // For example zh_TW should be _tw
            string localeIdentifier = 5 <= appLocale.Length ? "_" + appLocale.Substring(3, 2).ToLower() : string.Empty;

            // For default locale, the link should not contain the locale.
            if ("_us".Equals(localeIdentifier))
            {
                // With "en-US" or any other "_us" region, the link has no suffix at all.
                localeIdentifier = string.Empty;
            }

            privacyPolicyLink = "http://www.crash-terms.example/go/cr_terms" + localeIdentifier;
        }

        private void SetCRDialogPolicyLink(ResourceMap resourceMap, ResourceContext context, string appLocale)
        {
            // Policy string
            PrivacyPolicy2Text.Text = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.PrivacyPolicy2Text], context).ValueAsString;
        }

        /// <summary>
        /// Set the learn more link.
        /// </summary>
        private void SetCRDialogLearnMoreLink(ResourceMap resourceMap, ResourceContext context)
        {
            //Learn More String
            LearnMoreText.Text = resourceMap.GetValue(Constant.CrashDialogDictionary[Constant.CrashDialog.LearnMoreText], context).ValueAsString;
        }

        /// <summary>
        /// Sets the initial settings of our dialog.
        /// </summary>
        private void InitializeDialog()
        {
            // The stored email is loaded into the dialog only when contact permission was saved as
            // true. Otherwise the email box keeps its disabled state from the XAML, and
            // EmailAddressText stays null.
            bool contactPermission = UserSetting.GetCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.ContactPermission]);

            bool hbSessionIdPermission = UserSetting.GetCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.HighbeamSessionIdPermission]);

            string emailID = UserSetting.GetCRLocalSetting<string>(Constant.UserTagDictionary[Constant.UserTag.EmailId]);

            if (contactPermission == true)
            {
                ContactPermissionFlag = true;
                this.EmailId.IsEnabled = true;

                if (string.IsNullOrWhiteSpace(emailID))
                {
                    this.EmailId.PlaceholderText = EmailPlaceHolder;
                }
                else
                {
                    EmailAddressText = emailID;
                }
            }

            if (hbSessionIdPermission == true)
            {
                HBSessionIdPermissionFlag = true;
            }
        }

        /// <summary>
        /// Validates email id.
        /// </summary>
        private async Task<bool> ValidateEmailId()
        {
            // The pattern is not anchored, so IsMatch succeeds if any part of the text looks like
            // an address. SaveUserPreference uses the same pattern, so both checks accept the same
            // inputs.
            var rgx = new Regex("\\w+([-+.']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*");

            // Match EMAIL regex and if false
            if (!rgx.IsMatch(EmailAddressText))
            {
                // Invalid EMAIL Id message box.
                var messageDialog = new MessageDialog(InvalidEmailId);
                // A desktop app's message dialog is shown over the window whose handle it is given.
                WinRT.Interop.InitializeWithWindow.Initialize(messageDialog, WinRT.Interop.WindowNative.GetWindowHandle(hostWindow));
                // The method returns true when the address fails the pattern, after the user has
                // closed the message box. A return of false means the address passed.
                await messageDialog.ShowAsync();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Saves the user preferences.
        /// </summary>     
        /// <param name="lastSendStatus">Sends last status</param>
        /// <param name="crDialogResult">User button choice on Crash dialog</param>
        public void SaveUserPreference(bool lastSendStatus, CRDialogResult crDialogResult)
        {
            // The values come from the bound properties, so they reflect what the two-way bindings
            // have written back from the controls.
            bool contactPermission = ContactPermissionFlag;
            string emailAddress = EmailAddressText;

            // if contact permission is checked, a blank or invalid email-id is not stored.
            if (contactPermission == true)
            {
                //  If the user has provided blank email address, we will delete the value of EmailAddress from the local user setting.
                // Match EMAIL regex and if false
                if (string.IsNullOrWhiteSpace(emailAddress) ||
                    !(Regex.IsMatch(emailAddress, "\\w+([-+.']\\w+)*@\\w+([-.]\\w+)*\\.\\w+([-.]\\w+)*")))
                {
                    // A blank or non-matching address is saved as empty, which clears any address
                    // stored earlier. When contact permission is off, the text is saved as it is;
                    // ContactPermission_Click empties the box when the option is unchecked.
                    emailAddress = string.Empty;
                }
            }

            bool hbSessionIdPermission = HBSessionIdPermissionFlag;
            bool neverAsk = NeverAskFlag;

            // When the user selects the crash reporter setting "Contact Permission" check box, the "ContactPermission" key-value pair will be set to 'True' in local user setting.
            // Otherwise it will be set to 'False'.
            UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.ContactPermission], contactPermission);
            // When the user selects the crash reporter setting "session id" check box, the session id permission will be set to 'True' in local user setting.
            // Otherwise it will be set to 'False'.
            UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.HighbeamSessionIdPermission], hbSessionIdPermission);
            // When the user provided Email address valid, will be stored in local user setting under key "EmailAddress".
            UserSetting.CreateCRLocalSetting<string>(Constant.UserTagDictionary[Constant.UserTag.EmailId], emailAddress);
            // This NeverAsk value is always overwritten in the switch below, so the stored value
            // is decided by the switch.
            UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.NeverAsk], neverAsk);

            switch (crDialogResult)
            {
                // DontAskDontSend ignores both the checkbox and lastSendStatus: NeverAsk is forced
                // to true and LastSendStatus to false.
                case CRDialogResult.DontAskDontSend:
                    //  If the user has selected the Crash reporter setting Never Ask, the NeverAsk value in local user setting will be set to True
                    //  and the value of LastSendStatus will be set to False.
                    UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.NeverAsk], true);
                    UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.LastSendStatus], false);
                    break;
                default:
                    // With the checkbox ticked, LastSendStatus is stored as true whatever
                    // lastSendStatus was passed in. The passed value is stored only when NeverAsk
                    // is false.
                    if (neverAsk)
                    {
                        //  When user checks never ask, we will not show the dialog next time and will always send the data. 
                        UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.NeverAsk], true);
                        UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.LastSendStatus], true);
                    }
                    else if (!neverAsk)
                    {
                        //  NeverAsk is set to false, we will show the dialog next time.
                        UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.NeverAsk], neverAsk);
                        UserSetting.CreateCRLocalSetting<bool>(Constant.UserSettingDictionary[Constant.UserSetting.LastSendStatus], lastSendStatus);
                    }
                    break;
            }
        }

        /// <summary>
        /// Event handler for processing the Contact Permission's check box.
        /// </summary>
        private void ContactPermission_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // Check if the ContactPermission check box is checked          
            if (ContactPermission.IsChecked == true)
            {
                // Then the EmailID text box should be enabled for further entry of the values.
                this.EmailId.IsEnabled = true;

                // Get the email Id
                string emailID = UserSetting.GetCRLocalSetting<string>(Constant.UserTagDictionary[Constant.UserTag.EmailId]);

                // Check if the EmailID is null
                if (string.IsNullOrWhiteSpace(emailID))
                {
                    // The text is cleared so that the placeholder shows instead of a value left
                    // from earlier input.
                    this.EmailId.Text = string.Empty;
                    this.EmailId.PlaceholderText = EmailPlaceHolder;
                }
                else
                {
                    // we should not check the static variable here as it will have the last value in case in case there are multiple crashes in the same session.
                    // Hence, we should read from local setting.
                    this.EmailId.Text = emailID;
                }

            }
            else
            {
                // Else the EmailID text box should be disabled and its value also should not be saved.
                this.EmailId.IsEnabled = false;
                // Clearing Text also clears EmailAddressText through the two-way binding, so
                // SaveUserPreference does not store an address the user just turned off.
                this.EmailId.PlaceholderText = string.Empty;
                this.EmailId.Text = string.Empty;
            }
        }

        /// <summary>
        /// Event handler for the learn more hyperlink: opens the crash log folder of the last session.
        /// </summary>
        private async void LearnMore4_Click(Hyperlink sender, HyperlinkClickEventArgs args)
        {
            StorageFolder sessionFolder;
            // The folder is <parent of LocalFolder>/<crash log folder name>/<last session id>. If
            // it does not exist, the click does nothing.
            string sessionId = UserSetting.GetCRLocalSetting<string>(Constant.SessionSettingDictionary[Constant.SessionSetting.LastCRSessionId]);
            string parentDirectory = Directory.GetParent(ApplicationData.Current.LocalFolder.Path).FullName;
            string dataFolderPath = Constant.CrashLogFileDictionary[Constant.CrashLogFile.CrashLogFolderName] + Path.DirectorySeparatorChar + sessionId;
            if (System.IO.Directory.Exists(Path.Combine(parentDirectory, dataFolderPath)))
            {
                sessionFolder = await StorageFolder.GetFolderFromPathAsync(Path.Combine(parentDirectory, dataFolderPath));
                await Windows.System.Launcher.LaunchFolderAsync(sessionFolder);
            }
        }

        /// <summary>
        /// Event handler for processing the Don't Send and Don't Ask button click
        /// </summary>
        private void DontSendDontAskButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // Save the user preferences and then exit
            SaveUserPreference(false, CRDialogResult.DontAskDontSend);
            // Preferences are saved before Result is set and Hide is called, so they are already
            // written when the dialog closes.
            Result = CRDialogResult.DontAskDontSend;
            crDialog.Hide();
        }

        /// <summary>
        /// Event handler for processing the Don't Send button click
        /// </summary>
        private void DontSendButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // Save the user preferences and then exit
            SaveUserPreference(false, CRDialogResult.DontSend);
            Result = CRDialogResult.DontSend;
            crDialog.Hide();
        }

        /// <summary>
        /// Event handler for processing the Send Report button click
        /// </summary>
        private async void SendReportButton_Click(object sender, Microsoft.UI.Xaml.RoutedEventArgs e)
        {
            // An empty or whitespace-only address skips validation and is allowed to send. This
            // handler does not call SaveUserPreference itself.
            string emailAddress = EmailAddressText;
            bool invalidEmailId = false;
            // Validate and ensure that the user has entered a valid email Id
            if (!string.IsNullOrWhiteSpace(emailAddress))
            {
                invalidEmailId = await ValidateEmailId();
            }

            // When the address is invalid, Result stays Nothing and Hide is not called, so the
            // dialog stays open for the user to correct the address.
            if (!invalidEmailId)
            {
                // Exit with the send report result
                Result = CRDialogResult.SendReport;
                crDialog.Hide();
            }
        }
    }
}
