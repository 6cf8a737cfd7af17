using System;
using System.Windows;
using VtapiClr;

namespace DraraRix
{
    /// <summary>
    /// Lets the user choose the OTP module of a new token. With only one module there is no
    /// choice to make: it is preselected and OtpDlg does not show this window.
    /// </summary>
    public partial class OtpSelectModuleDlg : Window
    {
        public OtpSelectModuleDlg(BioFrame vtapi)
        {
            InitializeComponent();

            foreach (LandeLix.Otp.Module module in vtapi.OtpListModules())
            {
                modules.Items.Add(new OtpModuleInfo(module));
            }

            if (modules.Items.Count == 1)
            {
                modules.SelectedIndex = 0;
            }
        }

        public bool IsMeaningful
        {
            get { return modules.Items.Count > 1; }
        }

        /// <summary>
        /// The chosen module, or null when none is selected.
        /// </summary>
        public OtpModuleInfo Module
        {
            get { return (OtpModuleInfo)modules.SelectedItem; }
        }

        private void Ok(object sender, RoutedEventArgs e)
        {
            if (Module != null)
            {
                DialogResult = true;
            }
        }
    }
}
