/*
 * Shows a user's Windows password only after the user is verified. The Reveal button runs
 * verification through a WaitWindow. The work delegate fetches the password and writes it into the
 * read-only box via the Dispatcher, and the completion handler then swaps the button for the
 * password panel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.ComponentModel;
using VtapiClr;

namespace DraraRix
{
	/// <summary>
	/// Interaction logic for Reveal.xaml
	/// </summary>
	public partial class Reveal : Window
	{
        private BioFrame _vtapi;

		public Reveal(BioFrame vtapi)
		{
			this.InitializeComponent();

            pwdSecret.IsReadOnly = true;
            _vtapi = vtapi;
		}

        private void OnReveal(object sender, DoWorkEventArgs e)
        {
            // Defaults to false so that a failed verification (a null user) leaves the panel
            // hidden when OnRevealFinish casts Result to bool.
            e.Result = false;

            User user = _vtapi.VerifyUser(null);
            if (user != null)
            {
                string pwd = user.GetWindowsPassword();

                // The text box belongs to the window's thread, so the assignment is marshalled
                // through its Dispatcher instead of being made here.
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(
                    delegate(object arg)
                    {
                        pwdSecret.Text = pwd;
                        return null;
                    }
                ), null);
                e.Result = true;
            }

            return;
        }

        private void OnRevealFinish(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled) return;

            if (e.Error != null)
            {
                App.ShowError(this, e.Error);
                return;
            }

            // No user verified: the Reveal button stays, so the user can try again.
            if (!(bool)e.Result) return;

            // Shows the password panel and hides the Reveal button, and collapses the warning so
            // it takes no layout space.
            pwdPanel.Visibility = Visibility.Visible;
            RevealBtn.Visibility = Visibility.Hidden;
            pwdWarn.Visibility = Visibility.Collapsed;

            return;
        }

        private void Reveal_Click(object sender, RoutedEventArgs e)
        {
            WaitWindow waitWindow = new WaitWindow();
            waitWindow.Owner = this;
            waitWindow.Wait(OnReveal, OnRevealFinish, null);

            return;
        }

        private void OnClose(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogResult = false;
        }
	}
}
