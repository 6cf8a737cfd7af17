/*
 * A dialog that collects a new password twice and closes with DialogResult true only when both
 * fields match. GetPassword then reads the confirmation field, which at that point equals the
 * first.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace DraraRix
{
    /// <summary>
    /// Interaction logic for NewPassword.xaml
    /// </summary>
    public partial class NewPassword : Window
    {
        public NewPassword()
        {
            InitializeComponent();
            // Both fields start empty, so pressing OK at once matches and yields an empty
            // password.
            PwdField.Password = ConfirmField.Password = "";
        }

        public string GetPassword()
        {
            return ConfirmField.Password;
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // On a mismatch the window stays open, with the confirmation text selected for
            // retyping.
            if (PwdField.Password != ConfirmField.Password)
            {
                MessageBox.Show(App.GetString("DoesNotmatch"), App.GetString("Caption"),
                                MessageBoxButton.OK, MessageBoxImage.Exclamation);
                ConfirmField.SelectAll();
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
