using System;
using System.Windows;
using Microsoft.Win32;

namespace DraraRix
{
    /// <summary>
    /// Information on power-on authentication, shown by SettingsDlg when POA is switched on.
    /// </summary>
    public partial class POAInfo : Window
    {
        public POAInfo()
        {
            InitializeComponent();
        }

        private void OnClose(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// However the window is closed, a ticked box stores DoNotShowPOAInfo=1 as a DWORD, which
        /// SettingsDlg reads before showing this window again.
        /// </summary>
        private void OnClosed(object sender, EventArgs e)
        {
            if (doNotShowAgain.IsChecked == true)
            {
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Protector Suite QL\\1.0\\settings");
                key.SetValue("DoNotShowPOAInfo", 1, RegistryValueKind.DWord);
                key.Close();
            }
        }
    }
}
