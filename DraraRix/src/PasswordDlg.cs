/*
 * A password prompt used by ImportExport. With newPassword true, OK succeeds only when pwd and
 * pwd2 match; otherwise only pwd matters. Callers check DialogResult for true and then read
 * Password.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace DraraRix
{
    /// <summary>
    /// Interaction logic for PasswordDlg.xaml
    /// </summary>
    public partial class PasswordDlg : Window
    {
        /// <summary>
        /// When true, the second field must match before the dialog accepts.
        /// </summary>
        private bool _newPassword;

        public PasswordDlg(bool newPassword)
        {
            _newPassword = newPassword;
            InitializeComponent();
        }

        public bool NewPassword
        {
            get { return _newPassword; }
        }

        public string Password
        {
            get { return pwd.Password; }
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            // When the fields differ, the dialog stays open with pwd2 selected; when no new
            // password is being set, pwd2 is ignored.
            if (_newPassword && (pwd.Password != pwd2.Password))
            {
                MessageBox.Show(App.GetString("DoesNotmatch"), App.GetString("Caption"),
                                MessageBoxButton.OK, MessageBoxImage.Exclamation);
                pwd2.SelectAll();
                return;
            }
            DialogResult = true;
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
