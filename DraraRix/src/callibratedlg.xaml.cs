/*
 * Runs device calibration from a dialog: Calibrate disables both buttons, has a WaitWindow run
 * _vtapi.Calibrate(0) with a completion delegate that keeps any error, then shows that error or a
 * success message and closes the dialog.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace DraraRix
{
	/// <summary>
	/// Interaction logic for CallibrateDlg.xaml
	/// </summary>
	public partial class CallibrateDlg : Window
	{
		VtapiClr.BioFrame _vtapi;
		Exception _error;

		public CallibrateDlg(VtapiClr.BioFrame vtapi)
		{
			_vtapi = vtapi;
			InitializeComponent();
		}

		void Calibrate(object sender, RoutedEventArgs e)
		{
			btnCalibrate.IsEnabled = false;
			btnCancel.IsEnabled = false;

			WaitWindow waitWindow = new WaitWindow();
			waitWindow.Owner = this;
			waitWindow.Wait(delegate(object sender2, DoWorkEventArgs e2)
			{
				_vtapi.Calibrate(0);
			},
			delegate(object sender2, RunWorkerCompletedEventArgs e2)
			{
				_error = e2.Error;
			}, null);

			// App.ShowError shows nothing when the exception's Data holds ERRCODE equal to
			// Errors.Cancelled, so a cancelled calibration closes silently.
			if (_error != null)
			{
				App.ShowError(this, _error);
			}
			else
			{
				MessageBox.Show(this, App.GetString("Success"), App.GetString("Caption"));
			}
			Close();
		}

		void OnCancel(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
		}
	}
}
