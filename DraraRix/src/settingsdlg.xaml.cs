/*
 * Edits a working SettingsStorage through bindable properties and commits it only on OK. Ok
 * validates every control in the logical tree, calls Save on the working copy and then loads it
 * into the master copy, while Cancel copies back just two flags and reapplies the TBX. Several
 * setters raise PropertyChanged for computed visibility properties so bound controls re-read them.
 * Child dialogs are shown modally through ShowDialogWithIdle, which closes them when OnUserIdle
 * raises UserIdleEvent. Tab changes are refused while any control has a validation error.
 */
using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using Microsoft.VisualBasic;
using Microsoft.Win32;
using ControlCenter.Infrastructure.Tools;
using VtapiClr;
using DraraRix.Properties;


namespace DraraRix
{
	/// <summary>
	/// Interaction logic for settingsdlg.xaml
	/// </summary>
	public partial class SettingsDlg : Window, INotifyPropertyChanged
	{
        /// <summary>
        /// Passed to ShowDialogWithIdle: the first shows a modal dialog, the second closes it.
        /// </summary>
        private delegate void ShowDlgDelegate();
        private delegate void CloseDlgDelegate();
        public event EventHandler UserIdleEvent;

        /// <summary>
        /// Raises UserIdleEvent with null event args; while ShowDialogWithIdle is showing a dialog,
        /// this closes that dialog.
        /// </summary>
        public void OnUserIdle()
        {
            if (UserIdleEvent != null)
                UserIdleEvent(this, null);

            return;
        }

        
        /// <summary>
        /// Shows a modal dialog that is closed when UserIdleEvent fires while it is open. The
        /// handler is attached only while showDlg runs. Exceptions thrown while showing are
        /// shown here.
        /// </summary>
        private void ShowDialogWithIdle(ShowDlgDelegate showDlg, CloseDlgDelegate closeDlg)
        {
            // Closes the dialog that showDlg opened, running synchronously on whichever thread
            // calls OnUserIdle.
            EventHandler handler = delegate(object snd, EventArgs earg)
            {
                closeDlg();
            };

            try
            {
                // Attached before showing because ShowDialog blocks until the dialog closes, so a
                // handler added afterwards would come too late.
                UserIdleEvent += handler;
                showDlg();
            }
            catch (Exception expt)
            {
                App.ShowError(this, expt);
            }
            finally
            {
                // Detached in finally so a later idle event cannot close a dialog that has already
                // gone, even when showing threw.
                UserIdleEvent -= handler;
            }

            return;
        }
        

        /// <summary>
        /// Plain pass-through to the working copy; no change notification is raised because no
        /// computed property in this class reads it.
        /// </summary>
        public int inactivityTime
        {
            get
            {
                return _settings._inactivityTime;
            }

            set
            {
                _settings._inactivityTime = value;
                return;
            }
        }

        public int lockoutDuration
        {
            get
            {
                return _settings._lockoutDuration;
            }

            set
            {
                _settings._lockoutDuration = value;
                return;
            }
        }

        public int lockoutCount
        {
            get
            {
                return _settings._lockoutCount;
            }

            set
            {
                _settings._lockoutCount = value;
                return;
            }
        }

        /// <summary>
        /// Unlike the numeric values, this setter raises PropertyChanged for itself, so other
        /// bindings on the same flag refresh.
        /// </summary>
        public bool isInactivity
        {
            get
            {
                return _settings._isInactivity;
            }

            set
            {
                _settings._isInactivity = value;

                OnPropertyChanged("isInactivity");

                return;
            }
        }

        public bool isLockout
        {
            get
            {
                return _settings._isLockout;

            }

            set
            {
                _settings._isLockout = value;

                OnPropertyChanged("isLockout");
                return;
            }
        }

        public bool isSSOEnabled
        {
            get
            {
                return _settings._isSSOEnabled;
            }
            set
            {
                _settings._isSSOEnabled = value;
                return;
            }
        }

        /// <summary>
        /// Also raises isSSOVisible, since that getter is computed from this flag and isPOAEnabled.
        /// </summary>
        public bool isPBAEnabled
        {
            get
            {
                return _settings._isPBAEnabled;
            }
            set
            {
                _settings._isPBAEnabled = value;
                OnPropertyChanged("isPBAEnabled");
                OnPropertyChanged("isSSOVisible");
            }
        }

        /// <summary>
        /// Notifies isPBAVisible and isSSOVisible too, so bound controls re-read both computed
        /// getters after this flag changes.
        /// </summary>
        public bool isPOAEnabled
        {
            get
            {
                return _settings._isPOAEnabled;
            }

            set
            {
                _settings._isPOAEnabled = value;
                OnPropertyChanged("isPOAEnabled");
                OnPropertyChanged("isPBAVisible");
                OnPropertyChanged("isSSOVisible");
                
            }
        }

        //Note: Generally IsPOAPossible, IsSSOPossible should be done in the TfsApi or TfsControler, but...
        // finally we decided to make it simple. 
        // If the POA is possible the POA has to be Connected or at least detected.
        public bool isPOAPossible
        {
            get { return _settings._isPOAPresent; }
        }

		public bool isLEDEnabled
		{
			get
			{
				return _settings._isLEDEnabled;
			}

			set
			{
				_settings._isLEDEnabled = value;
				OnPropertyChanged("isLEDEnabled");

				return;
			}
		}

		public bool IsLEDPresent
		{
			get
			{
				return _settings._isLEDPresent;
			}
		}
		


        public bool isPwdRecovery
        {
            get
            {
                return _settings._isPwdRecovery;
            }

            set
            {
                _settings._isPwdRecovery = value;
                return;
            }
        }

        public bool isNonAdminLogon
        {
            get
            {
                return _settings._isNonAdminLogon;
            }

            set
            {
                _settings._isNonAdminLogon = value;
                return;

            }
        }

        /// <summary>
        /// Constant: reports true whatever the sensor or settings.
        /// </summary>
        public bool isCallibrationNecessary
        {
            get
            {
                return true;
            }
        }

        public bool isAllowedEnroll
        {
            get
            {
                return _settings._isAllowedEnroll;
            }

            set
            {
                _settings._isAllowedEnroll = value;

                return;
            }
        }

        public bool isAllowedDelete
        {
            get
            {
                return _settings._isAllowedDelete;
            }

            set
            {
                _settings._isAllowedDelete = value;

                return;
            }
        }

        public bool isAllowedImportExport
        {
            get
            {
                return _settings._isAllowedImportExport;
            }

            set
            {
                _settings._isAllowedImportExport = value;

                return;
            }
        }

        public bool isAllowedTBXEnroll
        {
            get
            {
                return _settings._isAllowedTBXEnroll;
            }

            set
            {
                _settings._isAllowedTBXEnroll = value;

                return;
            }
        }

        public bool isAntispoofingSecureLevel
        {
            get
            {
                return _settings._isAntispoofingSecureLevel;
            }

            set
            {
                _settings._isAntispoofingSecureLevel = value;

                return;
            }
        }

        /// <summary>
        /// Computed on every read from the device instance id that _vtapi currently reports; it is
        /// not stored in the settings.
        /// </summary>
        public bool isBiometryVisible
        {
            get
            {
                return Win7Tools.IsTCWBF(this._vtapi.LandeLixBioFrame.CurrentDeviceInstanceId);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));

            return;
        }

        /// <summary>
        /// _settings is the copy the dialog edits; _masterSettings receives it in Ok and supplies
        /// values back in Cancel.
        /// </summary>
        private SettingsStorage _settings;
        private SettingsStorage _masterSettings;
        private BioFrame _vtapi;
        private CssApi _cssAPI;

        public SettingsDlg(BioFrame vtapi, SettingsStorage settings, SettingsStorage masterSettings)
        {
            // While true, PolicyControledCheckBox_Checked returns at once, so Checked events
            // raised as InitializeComponent loads and binds the check box do not open the POA info
            // dialog.
            _isInitializing = true;
            _vtapi = vtapi;
            _masterSettings = masterSettings;
            _settings = settings;
            _cssAPI = new CssApi(); 

            this.InitializeComponent();

            _isInitializing = false;
            
            return;
        }

        /// <summary>
        /// Unlike the other setters this one is applied at once through UpdateTBX, which is why
        /// Cancel restores this flag from the master copy and calls UpdateTBX again.
        /// </summary>
        public bool isPBAAlwaysPresent
        {
            get
            {
                return _settings._isPBAAlwaysPresent;
            }

            set
            {
                _settings._isPBAAlwaysPresent = value;
                _settings.UpdateTBX();

                OnPropertyChanged("isPBAVisible");
                OnPropertyChanged("isPOAPossible");

                return;
            }
        }

        /// <summary>
        /// True when PBA is either reported possible or already present; for example, possible
        /// false and present true gives true.
        /// </summary>
        public bool isPBAPossible
        {
            get
            {
                return (_settings._isPBAPossible || _settings._isPBAPresent);
            }
        }

        public bool isPBAPresent
        {
            get { return _settings._isPBAPresent; }
        }

		/// <summary>
		/// Visible when any of the three flags holds; the empty setter discards written values, so
		/// the result is always computed.
		/// </summary>
		public bool isPBAVisible
        {
            get
            {
                // The PBA always present is set true if TBX is always present, or if some vendor needs PBA UI
                // Now shouldn't be necessary to hide something here. This is left here for back-competibility.
                return _settings._isPBAPresent || _settings._isPBAAlwaysPresent || _settings._isPOAPresent;
            }

            set{}
        }

        /// <summary>
        /// Computed from the two enabled flags, which is why their setters raise this name.
        /// </summary>
        public bool isSSOVisible
        {
            get
            {
                return _settings._isPBAEnabled || _settings._isPOAEnabled;
            }

            set{}
        }

        /// <summary>
        /// Asks CssApi on each read; the value is not kept in the settings.
        /// </summary>
        public bool isCssLogonEnabled
        {
            get { return _cssAPI.IsCSSLogon(); }
        }
		
        /// <summary>
        /// Is calibration possible with currently available sensor
        /// </summary>
        public bool isCalibPossible
        {
            // A null _vtapi and an exception from the query both give false, so a binding reading
            // this never sees an exception.
            get
            {
                // first calibration request can throw an exception
                try
                {
                    if (_vtapi != null)
                    {
                        return _vtapi.isCalibPossible;
                    }
                }
                catch (Exception)
                {
                    // calibration cannot be performed
               }

                return false;
            }
        }

        public bool logonEnabled
        {
            get
            {
                return _settings._logonEnabled;
            }

            set
            {
                _settings._logonEnabled = value;

                OnPropertyChanged("logonEnabled");
                return;
            }
        }

        /// <summary>
        /// Only _isPBAAlwaysPresent and _isPOAEnabled are copied back from the master, then
        /// UpdateTBX runs again to undo what the isPBAAlwaysPresent setter applied; other edits
        /// stay in _settings and are not saved.
        /// </summary>
        private void Cancel(object sender, RoutedEventArgs e)
        {
            try
            {
                _settings._isPBAAlwaysPresent = _masterSettings._isPBAAlwaysPresent;
                _settings._isPOAEnabled = _masterSettings._isPOAEnabled;
                _settings.UpdateTBX();
            }
            catch (Exception expt)
            {
                App.ShowError(this, expt);
            }

			// The window closes even if restoring failed, after the error has been shown.
			this.Close();
        }
		

		#region Validation recursive functions

		/// <summary>
		/// Depth-first walk of the logical tree: the first node with a validation error gets
		/// keyboard focus when it is an input element, and the walk stops with false; true means no
		/// node in the subtree has an error.
		/// </summary>
		private bool IsValid(DependencyObject node)
		{
			if (node != null)
			{
				
				bool isValid = !Validation.GetHasError(node);
				if (!isValid)
				{
					if (node is IInputElement)
					{
						Keyboard.Focus((IInputElement)node);
					}
					return false;
				}
			}

			foreach (object subnode in LogicalTreeHelper.GetChildren(node))
			{
				if (subnode is DependencyObject)
				{
					if (!IsValid((DependencyObject)subnode))
						return false;
				}
			}

			return true;
		}

		#endregion
	

		/// <summary>
		/// Order matters: validation first, then Save. If Save returns false the dialog stays open
		/// and the master copy is left as it was; only after a successful save is the working copy
		/// loaded into the master.
		/// </summary>
		private void Ok(object sender, RoutedEventArgs e)
		{
			if (!IsValid(this)) return;
			if (!_settings.Save()) return;
			
            // copy settings to master configuration
            _masterSettings.Load( _settings );

			this.Close();
		}

        /// <summary>
        /// The PBA dialog is owned by this window and is closed if OnUserIdle fires while it is
        /// open; construction errors are shown here, and ShowDialogWithIdle shows errors thrown
        /// while showing.
        /// </summary>
        private void OnPBA(object sender, RoutedEventArgs e)
        {
            try
            {
                PBADialog dlg = new PBADialog( _vtapi );

                dlg.Owner = this;
                ShowDialogWithIdle(
                    delegate() { dlg.ShowDialog(); },
                    delegate()
                    {
                        if (dlg != null)
                            dlg.Close();
                    }
                );
            }
            catch (Exception expt)
            {
                App.ShowError(this, expt);
            }

            return;
        }

        /// <summary>
        /// Same pattern as OnPBA, for the calibration dialog.
        /// </summary>
        private void OnCalibrate(object sender, RoutedEventArgs e)
        {
            try
            {
                CallibrateDlg dlg = new CallibrateDlg( _vtapi );

                dlg.Owner = this;
                ShowDialogWithIdle(
                    delegate() { dlg.ShowDialog(); },
                    delegate() 
                    {
                        if (dlg != null)
                            dlg.Close(); 
                    }
                );
            }
            catch (Exception expt)
            {
                App.ShowError(this, expt);
            }

            return;
        }

        /// <summary>
        /// mCurrentTabIndex holds the last tab selected while every control was valid; it starts at
        /// 0.
        /// </summary>
        private bool _isInitializing;
        private int mCurrentTabIndex;

        /// <summary>
        /// Selects the first visible TabItem, so a hidden first tab is not used as the start page;
        /// for example, with tab 0 hidden and tab 1 visible, tab 1 is selected.
        /// </summary>
        private void TabControl_Loaded(object sender, RoutedEventArgs e)
        {
            // select first page
            foreach (object tabitem in TabControl.Items)
            {
                // First (and should be only) selected tab item has to be visible
                if ((tabitem is TabItem) && ((TabItem)tabitem).IsVisible)
                {
                    TabControl.SelectedItem = tabitem;
                    break;
                }
            }
        }

        /// <summary>
        /// Moving to another tab is refused while any control has an error: with an error on tab 0
        /// and a click on tab 2, SelectedIndex is put back to 0 and IsValid focuses the failing
        /// control.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changed when tab control is reseted.
            // In this case mCurrentTabIndex is reset at end of this function

            if (!IsValid(this))
            {
                // Set original tab item selected
                TabControl.SelectedIndex = mCurrentTabIndex;

                // Additional check after a delay
                BackgroundWorker worker = new BackgroundWorker();
                // After a 150 ms pause the worker queues IsValid at ApplicationIdle priority, so
                // it runs on the UI thread once pending work is done and focuses the failing
                // control again; its result is ignored.
                worker.DoWork += delegate(object obj, DoWorkEventArgs arg)
                {
                    Thread.Sleep(150);
                    this.Dispatcher.Invoke(DispatcherPriority.ApplicationIdle, new DispatcherOperationCallback(
                        delegate(object o)
                        {
                            // If the failure was recovered, tab will be changed, but no event would be received
                            IsValid(this);
                            return null;
                        }
                    ), null);
                };
                worker.RunWorkerAsync();
            }
            else
            {
                // Only a valid state updates the remembered tab.
                mCurrentTabIndex = TabControl.SelectedIndex;
            }

            return;
        }

        /// <summary>
        /// Handle the Policy Controled Checkbox Checked event here and show the POA info dialog
        /// unless the user chose not to see it again.
        /// </summary>
        private void PolicyControledCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (_isInitializing)
                return;

            // OpenSubKey returns null when the key is missing; the using block accepts null, and a
            // missing key counts as not opted out.
            RegistryKey regKey = Registry.CurrentUser.OpenSubKey("Software\\Protector Suite QL\\1.0\\settings");
            using (regKey)
            {
                // A missing value reads as 0, so the dialog shows unless DoNotShowPOAInfo holds a
                // non-zero value.
                if (regKey == null || (int)regKey.GetValue("DoNotShowPOAInfo", 0, RegistryValueOptions.None) == 0)
                {
                    POAInfo dlg = new POAInfo();
                    ShowDialogWithIdle(
                        delegate() { dlg.ShowDialog(); },
                        delegate()
                        {
                            if (dlg != null)
                                dlg.Close();
                        }
                    );
                }
            }
        }
	}
}
