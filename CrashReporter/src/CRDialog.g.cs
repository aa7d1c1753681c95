// The generated half of CRDialog, as the XAML compiler emits it from CRDialog.xaml: a field for
// each x:Name, and InitializeComponent, which loads the XAML into this instance.
// The fields are set by the load, by name.
#pragma warning disable CS0169, CS0649
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Documents;

namespace CrashReporter
{
    public sealed partial class CRDialog
    {
        private ContentDialog crDialog;
        private Image ApplicationLogo;
        private TextBlock CrashMessage;
        private TextBlock CrashReportMessage;
        private TextBlock LearnMore;
        private Hyperlink LearnMore1;
        private Run LearnMoreText;
        private TextBlock PleaseTell;
        private TextBox CommentBox;
        private CheckBox ContactPermission;
        private TextBox EmailId;
        private TextBlock PrivacyPolicy;
        private Hyperlink PrivacyPolicy1;
        private Run PrivacyPolicy1Text;
        private CheckBox HighbeamSessionIdPermission;
        private CheckBox NeverAsk;
        private TextBlock Policy;
        private Hyperlink PrivacyPolicy2;
        private Run PrivacyPolicy2Text;
        private Button SendButton;
        private Button DontSendButton;
        private Button DontSendDontAskButton;

        private bool _contentLoaded;

        /// <summary>
        /// Loads CRDialog.xaml into this dialog: its fields and event handlers are connected by
        /// the load.
        /// </summary>
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;
            Microsoft.UI.Xaml.Application.LoadComponent(this, new System.Uri("ms-appx:///CrashReporter/CRDialog.xaml"));
        }
    }
}
