/* ************************************************************************** *|
|*  File          : Window1.xaml.cs                                           *|
|*  Description   : ControlCenter main dialog                                 *|
|* ************************************************************************** */
//**************************************************************************//

using System;
using System.IO;
using System.IO.Pipes;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using System.ComponentModel;
using System.Windows.Threading;
using System.Windows.Markup.Localizer;

using System.Runtime.InteropServices;
using System.Security;
using System.Text;

using System.Windows.Input;
using System.Resources;
using onlyconnect;
using VtapiClr;
using Microsoft.Win32;

namespace DraraRix
{
    public partial class Window1 : Window, INotifyPropertyChanged
    {
        // This is a special error code which is interesting for us.
        public const int ERROR_ACCOUNT_RESTRICTION = 1327;
        /// <summary>
        /// Together with ERROR_ACCOUNT_RESTRICTION, these two Win32 error codes are read by
        /// EnrollBtnClick. When LogonUser fails with either one, the typed password is still
        /// accepted as the current user's password.
        /// </summary>
        public const int ERROR_PASSWORD_EXPIRED = 1330;
        public const int ERROR_PASSWORD_MUST_CHANGE = 1907;

        // ------- Member variables, properties, events & methods -------
        private VtapiClr.BioFrame _vtapi;
        /// <summary>
        /// Raises sensor feedback (OnGuiEvent) and biometric verification (OnUserVerified). Its
        /// handlers are attached only while the verify tab is active and are detached around
        /// dialogs and page changes.
        /// </summary>
        private WaitForUser _waitForUser;
        /// <summary>
        /// The verified or enrolled user record. It is null when no user exists, after deletion, or
        /// before verification. FingersPage and FingerClick treat null as "clear everything" or
        /// "enroll first".
        /// </summary>
        private User _user;
        /// <summary>
        /// Inactivity monitor whose UserIdleEvent leads to OnIdle. Its threshold is in
        /// milliseconds, derived from the inactivity setting in seconds. Each page and dialog
        /// handler disables, resets or re-enables it.
        /// </summary>
        private ActivityMonitor mActivityTimer;
        /// <summary>
        /// Current settings, built from the biometric API. Settings, isTBXVisible, isRevealVisible
        /// and FingerClick read or save it.
        /// </summary>
        private SettingsStorage _settings;
        /// <summary>
        /// Set once in the constructor when Vista reports a limited (filtered) token. Passed to
        /// dialogs and used to call Elevate on settings before saving, and as a permission in
        /// DeleteAllFingers.
        /// </summary>
        private bool _elevate;
        /// <summary>
        /// Set in FingerClick after the first finger enrollment, either from the CSS dialog or from
        /// policy. Read in Close, after the window closes, to start CSS enrollment with
        /// _userPassword.
        /// </summary>
        private bool _runCssEnrollment;

        /// <summary>
        /// Windows password of the session user, kept from Submit, OnUserVerified or
        /// EnrollBtnClick. It is cleared before each refill and later written into the user record
        /// or passed to CSS enrollment.
        /// </summary>
        SecureString _userPassword;

        /// <summary>
        /// Loads the API and settings, decides on elevation, handles command-line switches, starts
        /// the idle monitor and picks the start tab. Any exception is shown by App.ShowError,
        /// leaving the window partly initialised.
        /// </summary>
        public Window1()
        {
            try
            {
                _userPassword = new SecureString();
                // The help file is chosen per locale, and the same path is later opened by OnHelp.
                HelpProvider.HelpNamespace = App.GetAvailableLocale("pshomev.chm");
                HelpProvider.ShowHelp = true;
                HelpProvider.NotFoundTopic = "gettingStarted.html";

                // _vtapi and _settings are assigned before InitializeComponent, so
                // SelectionChanged events raised while the XAML loads find a non-null API.
                _vtapi = (Application.Current as App).GetVTAPI();
                _settings = new SettingsStorage(_vtapi);
                _elevate = false;
                _verifylock = false;

                // Detects Vista UAC tokens
                if (VistaTools.IsReallyVista())
                {
                    // Only a limited token marks the session for elevation. Default or full tokens
                    // leave _elevate false.
                    TOKEN_ELEVATION_TYPE type = VistaTools.GetElevationType();

                    if (type == TOKEN_ELEVATION_TYPE.TokenElevationTypeLimited)
                    {
                        _elevate = true; //will need initial elevation
                    }
                }

                // The nest, pwdBox and other named controls exist only after this call, so the tab
                // selection below must stay after it.
                InitializeComponent();

                // launch tutorial window if requested
                CommandBindings.Add(new CommandBinding(ApplicationCommands.Close,
                    delegate(object sender, ExecutedRoutedEventArgs args)
                    {
                        // Routes the Close command to the private two-argument Close handler. This
                        // way the no-fingers prompt and the pending CSS enrollment run for the
                        // command too, not just for the button.
                        this.Close(null, null);
                    }));
                // Arguments stored by the App under "myArg". A null entry makes the foreach throw,
                // which lands in the catch below.
                string[] cmdArgs = Application.Current.Properties["myArg"] as string[];
                foreach (string s in cmdArgs)
                {
                    if (s == "/tutorial")
                    {
                        // With "/tutorial", only the tutorial is shown and the application shuts
                        // down. The rest of the constructor is skipped.
                        ShowTutorial(null);
                        Application.Current.Shutdown();
                        return;
                    }

                    if (s.StartsWith("/biounit"))
                    {
                        // For example "/biounit:2" splits into "/biounit" and "2", giving unitId
                        // 2. A non-numeric value makes uint.Parse throw into the catch, and unit 0
                        // is ignored.
                        string[] parts = s.Split(':');
                        if (parts.Length == 2 && parts[0] == "/biounit")
                        {
                            uint unitId = uint.Parse(parts[1]);
                            if (unitId != 0)
                            {
                                // AutoSelect is turned on only while UnitId is written and turned
                                // off right after, so the given unit is selected once.
                                _vtapi.LandeLixBioFrame.SetValue("AutoSelect", 1);
                                _vtapi.LandeLixBioFrame.SetValue("UnitId", unitId);
                                _vtapi.LandeLixBioFrame.SetValue("AutoSelect", 0);
                            }
                        }
                    }
                }

                // Created here, but its events are only subscribed when the verify tab is entered
                // (VerifyPage).
                _waitForUser = new WaitForUser();

                // Launches timeout interval
                mActivityTimer = new ActivityMonitor(_settings._isInactivity ? _settings._inactivityTime * 1000 : 0, false);
                mActivityTimer.UserIdleEvent += new EventHandler(OnIdle);

                // Start tab: 1 is verify, 2 is fingers, 3 is enroll. An enrolled user goes to
                // verify.
                if (_vtapi.isUserEnrolled)
                {
                    if (ControlCenter.Infrastructure.Tools.Win7Tools.IsWinBio())
                    {
                        // Under WinBio, a user record with a current device but no template on
                        // that device is removed. The user is then sent to enrollment instead of
                        // verification.
                        if (_vtapi.LandeLixBioFrame.CurrentDevice != null && !_vtapi.LandeLixBioFrame.CurrentUser.HasTemplateOnDevice)
                        {
                            _vtapi.DeleteCurrentUser();
                            nest.SelectedIndex = 3; // enroll tab
                        }
                        else
                            nest.SelectedIndex = 1; // verification tab
                    }
                    else
                        nest.SelectedIndex = 1; // verification tab
                }
                else
                {
                    // With no enrolled user, any leftover current user is deleted before showing
                    // the enroll tab.
                    _vtapi.DeleteCurrentUser();
                    nest.SelectedIndex = 3; // enroll tab
                }

                // No focus retry is pending at start. OnIdle sets this and OnGuiEvent clears it
                // once focusing succeeds.
                _passwordFocusRequest = false; 
            }
            catch (System.Exception ex)
            {
                App.ShowError(null, ex);
            }
        }

        /// <summary>
        /// Window title text, read from the string resources.
        /// </summary>
        public string AppName
        {
            get { return App.GetString("AppFullName"); }
        }

        // show tutorial
        private void ShowTutorial(Window parent)
        {
            try
            {
                if (_vtapi.isAreaSensor)
                {
                    TutorialArea tutor = new TutorialArea(_vtapi, mActivityTimer);
                    if (parent != null)
                        tutor.Owner = parent;

                    ShowDialogWithIdle(
                        delegate()
                        {
                            tutor.ShowDialog();
                        },
                        delegate()
                        {
                            if (tutor != null)
                                tutor.Close();
                        }
                    );
                }
                else
                {
                    Tutorial tutor = new Tutorial(_vtapi, mActivityTimer);
                    if (parent != null)
                        tutor.Owner = parent;

                    ShowDialogWithIdle(
                        delegate()
                        {
                            tutor.ShowDialog();
                        },
                        delegate()
                        {
                            if (tutor != null)
                                tutor.Close();
                        }
                    );
                }
            }
            catch (System.Exception ex)
            {
                App.ShowError(null, ex);
                return;
            }
        }

        // --------- GUI logic emulation ---------
        public bool isAdministrator
        {
            get
            {
                // Is Vista
                if (VistaTools.IsReallyVista())
                {
                    TOKEN_ELEVATION_TYPE type = VistaTools.GetElevationType();

                    if (type == TOKEN_ELEVATION_TYPE.TokenElevationTypeDefault)
                    // User UAC is off - does no matther if YES/NO prompt or other
                    {
                        return IsAdminstrator();
                    }
                    else if (type == TOKEN_ELEVATION_TYPE.TokenElevationTypeFull)
                    // A user is logged on with "Run as Admin"
                    {
                        return true;
                    }
                    else if (type == TOKEN_ELEVATION_TYPE.TokenElevationTypeLimited)
                    // A standard user
                    {
                        return true;
                    }
                    // Some unknown error
                    return false;
                }
                else { return IsAdminstrator(); }
            }
        }

        /// <summary>
        /// Mirrors _elevate, which is fixed in the constructor.
        /// </summary>
        public bool isElevationRequired
        {
            get
            {
                return _elevate;
            }
        }

        /// <summary>
        /// Verified means the fingers tab (index 2) is selected. It returns false before
        /// InitializeComponent has created nest.
        /// </summary>
        public bool isUserVerified
        {
            get
            {
                if (nest == null)
                    return false;

                return (nest.SelectedIndex == 2);
            }
        }

        /// <summary>
        /// Import is offered only on the fingers tab, and only when Win7Tools recognises the
        /// current device instance id.
        /// </summary>
        public bool isImportPossible
        {
            get
            {
                return isUserVerified && ControlCenter.Infrastructure.Tools.Win7Tools.IsTCWBF(_vtapi.LandeLixBioFrame.CurrentDeviceInstanceId);
            }
        }

        /// <summary>
        /// Returns false while no API object exists, so bindings evaluated early do not fail.
        /// </summary>
        public bool isAnyUserEnrolled
        {
            get
            {
                if (_vtapi != null)
                {
                    return _vtapi.isAnyUserEnrolled;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// True only on the fingers tab with a user that has at least one enrolled finger.
        /// </summary>
        public bool isUserVerifiedAndEnrolled
        {
            get
            {
                return isUserVerified && _user != null && _user.ListFingers().Count > 0;
            }
        }

        /// <summary>
        /// Any exception while listing OTP modules hides the OTP button instead of breaking the
        /// binding.
        /// </summary>
        public bool isOtpVisible
        {
            get
            {
                try
                {
                    return isUserVerifiedAndEnrolled && _vtapi.OtpListModules().Count > 0;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Autorun counts as enabled when the named value exists under the machine-wide Run key.
        /// Its content is not checked.
        /// </summary>
        public bool autorunEnabled
        {
            get
            {
                object val;

                using (RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run"))
                {
                    if (key != null)
                    {
                        val = key.GetValue("PSQLLauncher");

                        if (val != null)
                            return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Per-user flag. A missing key or value means true, and only a stored DWORD 1 is read as
        /// true. The setter creates the key if needed and writes 1 or 0.
        /// </summary>
        public bool autorunOnStartup
        {
            get
            {
                object val;

                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Protector Suite\\Control Center\\1.0"))
                {
                    if (key != null)
                    {
                        val = key.GetValue("ShowOnStartup");

                        if (val != null)
                            return (int)val == 1;
                    }
                }

                return true;
            }
            set
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Protector Suite\\Control Center\\1.0"))
                {
                    if (key != null)
                        key.SetValue("ShowOnStartup", value ? 1 : 0, RegistryValueKind.DWord);
                }
            }
        }

        /// <summary>
        /// Visible when the PBA is always present, or the POA is present and enabled. Otherwise the
        /// API decides. Without an API it is false.
        /// </summary>
        public bool isTBXVisible
        {
            get
            {
                if (_settings._isPBAAlwaysPresent)
                    return true;

                if (_settings._isPOAPresent && _settings._isPOAEnabled)
                    return true;

                if (_vtapi != null)
                    return _vtapi.isTBXEnabled;

                return false;
            }
            // The assigned value is ignored. Setting the property only raises a change
            // notification, so bindings read the getter again.
            set
            {
                OnPropertyChanged("isTBXVisible");
            }
        }

        /// <summary>
        /// Returns Hidden rather than Collapsed, so the button keeps its layout space. Visible
        /// needs password recovery on plus either logon enabled or CSS present.
        /// </summary>
        public Visibility isRevealVisible
        {
            get
            {
                if (_settings._isPwdRecovery)
                {
                    if (_settings._logonEnabled || _settings._isCssPresent)
                        return Visibility.Visible;
                }

                return Visibility.Hidden;
            }
        }

        // --------- Notify property changed event emulation ---------
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local first, so a subscriber removed between the null check
        /// and the call cannot cause a null call.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
                handler(this, new PropertyChangedEventArgs(name));

            // isOtpVisible depends on isUserVerifiedAndEnrolled, so each change of the latter also
            // notifies the former.
            if (name == "isUserVerifiedAndEnrolled")
            {
                OnPropertyChanged("isOtpVisible");
            }
        }

        /// <summary>
        /// Group check on the process token. Under UAC with a filtered token, it reflects the
        /// filtered rights.
        /// </summary>
        private bool IsAdminstrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }

        /// <summary>
        /// Runs the import/export dialog, then adjusts the tab to what the dialog did. Setting the
        /// tab raises SelectionChanged, so the page handlers manage the idle timer in those
        /// branches. Only when nothing changed is the timer restarted here.
        /// </summary>
        private void Import(object sender, RoutedEventArgs e)
        {
            ImportExport dlg = new ImportExport(_vtapi, _user, _elevate);
            dlg.Owner = this;

            ShowDialogWithIdle(
                delegate()
                {
                    dlg.ShowDialog();
                },
                delegate()
                {
                    if (dlg != null)
                    {
                        // The dialog gets its own idle notice before it is closed, so it can react
                        // to the timeout.
                        dlg.OnUserIdle();
                        dlg.Close();
                    }
                }
            );

            if (dlg.UserWasImported)
            {
                // After an import, the user must verify again, but only if an enrolled user now
                // exists; otherwise the tab stays unchanged.
                if (_vtapi.isUserEnrolled)
                {
                    nest.SelectedIndex = 1; // verify tab		
                }

                OnPropertyChanged("isUserVerifiedAndEnrolled");
            }
            else if (dlg.UserWasDeleted)
            {
                // The record was deleted, so _user is cleared and the enroll tab is shown. Focus
                // moves to the close button first.
                _user = null;
                this.closeBtn.Focus();
                nest.SelectedIndex = 3; // enroll tab
                OnPropertyChanged("isUserVerifiedAndEnrolled");
            }
            else
            {
                mActivityTimer.Reset();
                mActivityTimer.Enable();
            }
        }

        /// <summary>
        /// On the verify tab, sensor events are detached and the feedback image is hidden while the
        /// tutorial uses the sensor. Afterwards they are reattached with the "verification started"
        /// image.
        /// </summary>
        private void Tutorial(object sender, RoutedEventArgs e)
        {
            if (nest.SelectedIndex == 1)
            {
                _waitForUser.OnGuiEvent -= new GuiEventDelegate(OnGuiEvent);
                this.bioImagePlace.Visibility = Visibility.Hidden;
                _waitForUser.OnUserVerified -= new UserReadyDelegate(OnUserVerified);
            }

            ShowTutorial(this);

            if (nest.SelectedIndex == 1)
            {
                // With ordinary delegate events, removing before adding leaves exactly one handler
                // attached, even if one was still subscribed.
                _waitForUser.OnGuiEvent -= new GuiEventDelegate(OnGuiEvent);
                _waitForUser.OnUserVerified -= new UserReadyDelegate(OnUserVerified);
                _waitForUser.OnGuiEvent += new GuiEventDelegate(OnGuiEvent);

                App app = Application.Current as App;
                bioImagePlace.Source = app.GetFeedbackImage((int)CallbackType.VerificationStarted);
                bioImagePlace.Visibility = Visibility.Visible;

                _waitForUser.OnUserVerified += new UserReadyDelegate(OnUserVerified);
            }

            // Verify and enroll pages keep the timer disabled, so it is only re-enabled on the
            // fingers tab.
            mActivityTimer.Reset();
            if (nest.SelectedIndex == 2)
            {
                mActivityTimer.Enable();
            }
        }

        /// <summary>
        /// The finally block restores the idle timer even if creating or showing the dialog throws.
        /// As elsewhere, it is enabled only on the fingers tab.
        /// </summary>
        private void About(object sender, RoutedEventArgs e)
        {
            try
            {
                About dlg = new About();
                dlg.Owner = this;

                ShowDialogWithIdle(
                    delegate()
                    {
                        dlg.ShowDialog();
                    },
                    delegate()
                    {
                        if (dlg != null)
                            dlg.Close();
                    }
                );
            }
            finally
            {
                mActivityTimer.Reset();
                if (nest.SelectedIndex == 2)
                {
                    mActivityTimer.Enable();
                }
            }
        }

        /// <summary>
        /// Sensor events are paused on the verify tab while the settings dialog is open.
        /// Afterwards, dependent visibility, the idle threshold and the PBA checkboxes are
        /// refreshed from _settings, which the dialog receives alongside the fresh copy.
        /// </summary>
        private void Settings(object sender, RoutedEventArgs e)
        {
            SettingsStorage newsettings;

            try
            {
                if (nest.SelectedIndex == 1)
                {
                    _waitForUser.OnGuiEvent -= new GuiEventDelegate(OnGuiEvent);
                    _waitForUser.OnUserVerified -= new UserReadyDelegate(OnUserVerified);
                }

                // A fresh copy is loaded for editing and elevated first when the session has a
                // limited token. The current _settings is passed too.
                newsettings = new SettingsStorage(_vtapi);

                if (_elevate)
                {
                    newsettings.Elevate();
                }

                SettingsDlg dlg = new SettingsDlg(_vtapi, newsettings, _settings);
                dlg.Owner = this;

                ShowDialogWithIdle(
                    delegate()
                    {
                        dlg.ShowDialog();
                    },
                    delegate()
                    {
                        if (dlg != null)
                        {
                            dlg.OnUserIdle();
                            dlg.Close();
                        }
                    }
                );
            }
            catch (System.Exception ex)
            {
                App.ShowError(this, ex);
            }

            // These steps run even when the dialog failed, so the window always matches whatever
            // settings are now stored.
            OnPropertyChanged("isRevealVisible");
            OnPropertyChanged("isTBXVisible");

            // Recomputed as in the constructor, so a changed inactivity time takes effect without
            // a restart.
            mActivityTimer.IdleThreshold = _settings._isInactivity ? _settings._inactivityTime * 1000 : 0;

            if (isTBXVisible)
            {
                ResetTbxButtons(null);
            }

            if (nest.SelectedIndex == 1)
            {
                // Errors while reattaching are ignored; the window stays usable without sensor
                // feedback.
                try
                {
                    _waitForUser.OnGuiEvent -= new GuiEventDelegate(OnGuiEvent);
                    _waitForUser.OnUserVerified -= new UserReadyDelegate(OnUserVerified);
                    _waitForUser.OnGuiEvent += new GuiEventDelegate(OnGuiEvent);
                    _waitForUser.OnUserVerified += new UserReadyDelegate(OnUserVerified);
                }
                catch (System.Exception)
                {
                }
            }

            // Unlike Tutorial and About, the timer is re-enabled here on every tab.
            mActivityTimer.Reset();
            mActivityTimer.Enable();
        }

        
        /// <summary>
        /// Shows the OTP dialog for the current user with the same pattern as Settings: detach
        /// sensor events on the verify tab, show with idle handling, reattach, restart the timer.
        /// </summary>
        private void Otp(object sender, RoutedEventArgs e)
        {
            try
            {
                if (nest.SelectedIndex == 1)
                {
                    _waitForUser.OnGuiEvent -= new GuiEventDelegate(OnGuiEvent);
                    _waitForUser.OnUserVerified -= new UserReadyDelegate(OnUserVerified);
                }

                OtpDlg dlg = new OtpDlg(_vtapi, _user);
                dlg.Owner = this;

                ShowDialogWithIdle(
                    delegate()
                    {
                        dlg.ShowDialog();
                    },
                    delegate()
                    {
                        if (dlg != null)
                            dlg.Close();
                    }
                );
            }
            catch (System.Exception ex)
            {
                App.ShowError(this, ex);
            }

            if (nest.SelectedIndex == 1)
            {
                try
                {
                    _waitForUser.OnGuiEvent -= new GuiEventDelegate(OnGuiEvent);
                    _waitForUser.OnUserVerified -= new UserReadyDelegate(OnUserVerified);
                    _waitForUser.OnGuiEvent += new GuiEventDelegate(OnGuiEvent);
                    _waitForUser.OnUserVerified += new UserReadyDelegate(OnUserVerified);
                }
                catch (System.Exception)
                {
                }
            }

            mActivityTimer.Reset();
            mActivityTimer.Enable();
        }

        /// <summary>
        /// Before closing from the fingers tab, a user with a device and no fingers is asked
        /// whether to leave. No keeps the window open; Yes deletes the empty user record. Any
        /// exception here is ignored, so closing still proceeds.
        /// </summary>
        private void Close(object sender, RoutedEventArgs e)
        {
            try
            {
                if (nest.SelectedIndex == 2) // fingers tab
                {
                    if (_user != null && _vtapi.LandeLixBioFrame.CurrentDevice != null)
                    {
                        ArrayList usrfingers = _user.ListFingers();

                        if (usrfingers.Count == 0)
                        {
                            if (MessageBox.Show(this, App.GetString("NoFingers"), App.GetString("Caption"),
                                    MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No)
                                    == MessageBoxResult.No)
                            {
                                return;
                            }
                            else
                            {
                                if (_vtapi.LandeLixBioFrame.CurrentDevice != null) _user.DeleteUser();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            // Closes the Window
            this.Close();
            // Runs after the window is closed, using the password kept in _userPassword. The flag
            // is set only by FingerClick after the first finger.
            if (_runCssEnrollment)
            {
                CssApi css = new CssApi();
                css.EnrollUserInCSS(_userPassword);
            }
        }

        /// <summary>
        /// Unloading the main window ends the whole application, if one is still running.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (Application.Current != null)
            {
                Application.Current.Shutdown();
            }
        }

        /// <summary>
        /// Verifies the typed Windows password on a worker through WaitWindow. On success, it
        /// copies the password into _userPassword and switches to the fingers tab via the
        /// dispatcher. Clicks are ignored while the sensor reports verification busy.
        /// </summary>
        private void Submit(object sender, RoutedEventArgs e)
        {
            try
            {
                // _verifylock is written by OnGuiEvent under the same lock.
                lock (this)
                {
                    if (_verifylock)
                    {
                        return;
                    }
                }

                WaitWindow wait = new WaitWindow();
                wait.Owner = this;

                wait.Wait(
                    delegate(Object sender2, DoWorkEventArgs e2)
                    {
                        // First, verify user
                        _user = _vtapi.VerifyUser(pwdBox.Password);
                        // The secure copy is cleared only after VerifyUser returned. A failed
                        // verification throws and leaves the earlier copy untouched.
                        _userPassword.Clear();

                        // Copy password apart to keep it for entire session
                        foreach (char c in this.pwdBox.Password)
                            this._userPassword.AppendChar(c);

                        // The tab change must run on the UI thread because this delegate runs as
                        // DoWork.
                        this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                            (DispatcherOperationCallback)delegate(object arg)
                            {
                                // Verification passed: participate in the flow
                                nest.SelectedIndex = 2;		//fingers tab                                    
                                OnPropertyChanged("isUserVerifiedAndEnrolled");
                                return null;
                            }, null);
                    },
                    delegate(Object sender2, RunWorkerCompletedEventArgs e2)
                    {
                        // Failures of VerifyUser arrive here, and the tab stays as it was.
                        if (e2.Error != null)
                        {
                            App.ShowError(this, e2.Error);
                        }
                    },
                    null);
            }
            catch (System.Exception ex)
            {
                App.ShowError(this, ex);
            }
            // The box is emptied in all cases.
            pwdBox.Password = "";
        }

        /// <summary>
        /// Handler for biometric verification from WaitForUser. The password comes from the user
        /// record instead of the box. Moving to tab 2 triggers FingersPage, which detaches these
        /// handlers.
        /// </summary>
        private void OnUserVerified(User user)
        {
            _user = user;
            _userPassword.Clear();
            foreach (char c in _user.GetWindowsPassword())
                this._userPassword.AppendChar(c);

            pwdBox.Password = "";
            nest.SelectedIndex = 2; // fingers tab		

            OnPropertyChanged("isUserVerifiedAndEnrolled");
        }

        
        /// <summary>
        /// Raised by OnIdle on the UI thread. ShowDialogWithIdle subscribes to it so each open
        /// dialog is closed on timeout.
        /// </summary>
        public event EventHandler UserIdleEvent;
        /// <summary>
        /// Set when a "user not recognised" callback arrives. The next good or poor pass waits one
        /// second before its text replaces the message.
        /// </summary>
        private bool _intruder = false;

        /// <summary>
        /// True between a VerificationBusy and the next PassGood or PassPoor callback. While it is
        /// true, Submit returns at once.
        /// </summary>
        private bool _verifylock;

        private void OnIdle(object sender, EventArgs e)
        {
            // This method is called from thread, so we should call the controls in a different thread.

            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                (DispatcherOperationCallback)delegate(object arg)
                {
                    // Open dialogs are closed first, so the timeout message below is shown over
                    // this window only.
                    if (UserIdleEvent != null)
                    {
                        UserIdleEvent(this, null);
                    }

                    if (nest.SelectedIndex == 2)	// fingers tab
                    {
                        // The timer is stopped before the blocking message, so no second timeout
                        // fires while it is shown.
                        mActivityTimer.Disable();

                        // Focusing the password box right now may fail, so the request is kept.
                        // OnGuiEvent retries it on each sensor callback.
                        _passwordFocusRequest = true;

                        MessageBox.Show(this, App.GetString("Timeout"), App.GetString("Caption"),
                            MessageBoxButton.OK, MessageBoxImage.Asterisk, MessageBoxResult.OK);

                        // go back to verify tab or enroll tab
                        if (_vtapi.isUserEnrolled)
                        {
                            App app = Application.Current as App;
                            bioImagePlace.Source = app.GetFeedbackImage((int)CallbackType.VerificationStarted);
                            nest.SelectedIndex = 1;
                        }
                        else
                        {
                            nest.SelectedIndex = 3;
                        }

                        OnPropertyChanged("isUserVerifiedAndEnrolled");
                    }

                    return null;
                }, null);
        }

        /// <summary>
        /// Entered when the verify tab is selected. It attaches the sensor handlers without
        /// duplicates and stops the idle timer, so no timeout fires on this tab.
        /// </summary>
        private void VerifyPage(Object sender)
        {
            pwdBox.Focus();

            _waitForUser.OnGuiEvent -= new GuiEventDelegate(OnGuiEvent);
            _waitForUser.OnUserVerified -= new UserReadyDelegate(OnUserVerified);
            _waitForUser.OnGuiEvent += new GuiEventDelegate(OnGuiEvent);
            _waitForUser.OnUserVerified += new UserReadyDelegate(OnUserVerified);

            // Bugfix # 6549 Verification successful, then Timeout pops up 
            mActivityTimer.Disable();
        }

        /// <summary>
        /// Entered when the fingers tab is selected. It detaches sensor events, starts the idle
        /// timer, and mirrors the user's enrolled and PBA fingers into the checkboxes.
        /// </summary>
        private void FingersPage(Object sender)
        {
            _waitForUser.OnGuiEvent -= new GuiEventDelegate(OnGuiEvent);
            _waitForUser.OnUserVerified -= new UserReadyDelegate(OnUserVerified);

            mActivityTimer.Reset();
            mActivityTimer.Enable();

            // If user is not in database clear all selections
            if (_user == null)
            {
                // With no user, every PBA box is unchecked and disabled, and every finger box
                // unchecked.
                foreach (CheckBox cb in tbxButtons.Children)
                {
                    cb.IsChecked = false;
                    cb.IsEnabled = false;
                }
                foreach (CheckBox cb in fingerButtons.Children)
                {
                    cb.IsChecked = false;
                }

                return;
            }

            ArrayList fingers = _user.ListFingers();

            if (isTBXVisible)
            {
                ResetTbxButtons(fingers);
            }

            foreach (CheckBox cb in fingerButtons.Children)
            {
                // The finger index is the single character at position 6 of the checkbox name, so
                // each name needs one digit there. For example, a seventh character '4' gives 4,
                // which is then searched in the ArrayList of enrolled fingers.
                int fingerId = Convert.ToInt32(cb.Name.Substring(6, 1));

                if (fingers.IndexOf(fingerId) != -1)
                {
                    cb.IsChecked = true;
                }
                else
                {
                    cb.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// For each PBA checkbox: checked means the finger is in the user's PBA list, enabled means
        /// the finger is enrolled. Passing null makes it fetch the enrolled list itself, and
        /// nothing happens without a user.
        /// </summary>
        private void ResetTbxButtons(ArrayList fingers)
        {
            if (_user == null)
            {
                return;
            }

            if (fingers == null)
            {
                fingers = _user.ListFingers();
            }

            ArrayList pbafingers = _user.ListPBAFingers();

            foreach (CheckBox cb in tbxButtons.Children)
            {
                // Names are "TBXFinger" plus a digit (see FindName elsewhere), so position 9 is
                // the digit right after the 9-letter prefix. For example, "TBXFinger7" gives 7.
                int fingerId = Convert.ToInt32(cb.Name.Substring(9, 1));

                if (pbafingers.IndexOf(fingerId) != -1)
                {
                    cb.IsChecked = true;
                }
                else
                {
                    cb.IsChecked = false;
                }

                if (fingers.IndexOf(fingerId) != -1)
                    cb.IsEnabled = true;
                else
                    cb.IsEnabled = false;
            }
        }

        /// <summary>
        /// Pending focus request for the password box after a timeout. It is set in OnIdle and
        /// cleared in OnGuiEvent once Focus succeeds.
        /// </summary>
        private bool _passwordFocusRequest;

        /// <summary>
        /// Entered when the enroll tab is selected. It shows and empties the second password box
        /// and stops the idle timer.
        /// </summary>
        private void EnrollPage(Object sender)
        {
            // Prepares tweakable pwdbox
            pwdBox1.Visibility = Visibility.Visible;
            pwdBox1.Password = "";
            // The tab control gets focus first, then the password box.
            nest.Focus();
            pwdBox1.Focus();

            mActivityTimer.Disable();
        }

        /// <summary>
        /// Refreshes the tab-dependent bindings, then runs the page handler matching the selected
        /// tab's name. Tab names must stay "Fingers", "Verify" and "Enroll".
        /// </summary>
        private void nest_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            OnPropertyChanged("isUserVerified");
            OnPropertyChanged("isImportPossible");
            OnPropertyChanged("isEnrolled");

            // Without an API, only the notifications are raised.
            if (_vtapi == null)
                return; 

            TabItem tab = (sender as TabControl).SelectedItem as TabItem;

            if (tab.Name == "Fingers")
            {
                FingersPage(sender);
            }
            else if (tab.Name == "Verify")
            {
                VerifyPage(sender);
            }
            else if (tab.Name == "Enroll")
            {
                EnrollPage(sender);
            }
        }

        /// <summary>
        /// Handles each sensor callback. It retries a pending password focus, tracks the busy lock
        /// and intruder delay, updates the feedback text, and shows the image for the callback code
        /// unless the code is one of the suppressed types.
        /// </summary>
        private void OnGuiEvent(CallbackData pCallbackData)
        {
            App app = Application.Current as App;

            // find pending focus request 
            if (_passwordFocusRequest)
            {
                // The request counts as done when neither password tab is active. Otherwise it
                // waits until Focus returns true.
                bool focused = true;
                if (nest.SelectedIndex == 1)
                {
                    focused = pwdBox.Focus();
                }
                else if (nest.SelectedIndex == 3)
                {
                    focused = pwdBox1.Focus();
                }
                if (focused)
                {
                    _passwordFocusRequest = false;
                }
            }

            int code = (int)pCallbackData.mdwMessage;
            bool setImage = true;
            switch ((CallbackType)code)
            {
                case CallbackType.RequireMoreSamples:
                case CallbackType.SwipeInProgress:
                case CallbackType.PassIncomplete:
                case CallbackType.QualityFailed:
                case CallbackType.GuiStateClean:
                    // do not show some messages
                    setImage = false;
                    break;

                case CallbackType.VerificationBusy:
                    lock (this)
                    {
                        _verifylock = true;
                    }
                    break;

                case CallbackType.PassGood:
                case CallbackType.PassPoor:
                    lock (this)
                    {
                        _verifylock = false;
                    }

                    if (_intruder)
                    {
                        // This blocks the thread delivering the callback for one second, so the
                        // not-recognised text stays before the new text replaces it.
                        System.Threading.Thread.Sleep(1000);
                        _intruder = false;
                    }

                    swipeText.Text = app.GetFeedbackText(code);
                    break;

                case CallbackType.UserNotRecognised:
                    // The feedback text is formatted with the module id taken from the callback
                    // data.
                    swipeText.Text = string.Format(app.GetFeedbackText(code),
                        (int)pCallbackData.GetCallbackData(CallbackDataType.PropertyModuleId));

                    _intruder = true;
                    break;

                default:
                    break;
            }

            if (setImage)
            {
                try
                {
                    // A missing or failing image for a code is ignored, and the previous image
                    // stays.
                    bioImagePlace.Source = app.GetFeedbackImage(code);
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// With the policy allowing it (default 1) and admin rights or elevation, a dialog chooses
        /// between deleting this user and deleting all users. Otherwise only this user can be
        /// deleted. Each choice is confirmed first. The idle timer is restarted in the finally
        /// block, even on the early returns.
        /// </summary>
        private void DeleteAllFingers(object sender, RoutedEventArgs e)
        {
            try
            {
                if (App.GetPolicy<int>("BtnAllowDeleteAllUsers", 1) == 1 && (IsAdminstrator() || _elevate))
                {
                    DeleteAll dlg = new DeleteAll(_elevate);
                    dlg.Owner = this;
                    dlg.allFingers.IsChecked = true;

                    ShowDialogWithIdle(
                        delegate()
                        {
                            dlg.ShowDialog();
                        },
                        delegate()
                        {
                            if (dlg != null)
                                dlg.Close();
                        }
                    );

                    if (dlg.DialogResult == true)
                    {
                        // allFingers checked means "this user only". The other choice removes
                        // every user through the API.
                        if (dlg.allFingers.IsChecked == true)
                        {
                            if (ShowMsgBoxWithIdle(this, App.GetString("Delete_all"),
                                App.GetString("Caption"), MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) != MessageBoxResult.Yes)
                            {
                                // Declining returns early. The finally block still restarts the
                                // timer, but the notifications at the end are skipped.
                                return;
                            }

                            if (_user != null)
                            {
                                _user.DeleteUser();
                                _user = null;
                            }
                            // FingersPage with _user null clears all finger and PBA checkboxes.
                            FingersPage(sender);
                        }

                        else if (ShowMsgBoxWithIdle(this, App.GetString("Are_you_sure"), App.GetString("Caption"),
                                  MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No)
                                  == MessageBoxResult.Yes)
                        {
                            // A false result from DeleteAllUsers leaves _user and the checkboxes
                            // unchanged.
                            if (!_vtapi.DeleteAllUsers(true)) return;
                            _user = null;

                            FingersPage(sender);
                        }
                    }
                }
                else
                {
                    if (ShowMsgBoxWithIdle(this, App.GetString("Delete_all"), App.GetString("Caption"),
                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                    {
                        if (_user != null)
                        {
                            _user.DeleteUser();
                            _user = null;
                        }

                        FingersPage(sender);
                    }
                }
            }
            catch (System.Exception ex)
            {
                App.ShowError(this, ex);
            }
            finally
            {
                mActivityTimer.Reset();
                mActivityTimer.Enable();
            }

            OnPropertyChanged("isUserVerifiedAndEnrolled");
            OnPropertyChanged("isAnyUserEnrolled");
        }

        /// <summary>
        /// Releases the token returned by LogonUser.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hHandle);

        /// <summary>
        /// Changes a password from the old to the new value. EnrollBtnClick passes null domain and
        /// user, which target the current user on the local computer. It returns 0 on success or a
        /// Win32 error code.
        /// </summary>
        [DllImport("Netapi32.dll", EntryPoint = "NetUserChangePassword")]
        private static extern int NetUserChangePassword(
                [MarshalAs(UnmanagedType.LPWStr)]string domainname,
                [MarshalAs(UnmanagedType.LPWStr)]string username,
                [MarshalAs(UnmanagedType.LPWStr)]string oldpassword,
                [MarshalAs(UnmanagedType.LPWStr)]string newpassword
        );

        /// <summary>
        /// Checks the typed password by logging on the current user. Only the result and the last
        /// error are used, and the token is closed again.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "LogonUser", SetLastError = true, CharSet = CharSet.Unicode)]
        private static extern bool LogonUser(
                string lpszUsername,
                string lpszDomain,
                string lpszPassword,
                int dwLogonType,
                int dwLogonProvider,
                out IntPtr phToken);

        [DllImport("kernel32.dll", EntryPoint = "GetLastError", SetLastError = true)]
        static extern int GetLastError();

        /// <summary>
        /// Interactive logon type and default provider for LogonUser.
        /// </summary>
        private const int LOGON32_LOGON_INTERACTIVE = 2;
        private const int LOGON32_PROVIDER_DEFAULT = 0;

        /// <summary>
        /// Enrollment start. Accept the license if policy asks, confirm the Windows password with
        /// LogonUser, optionally set a first password for a blank local account, keep the password,
        /// pre-create the user when WinBio already holds a template, then go to the fingers tab.
        /// </summary>
        private void EnrollBtnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // an eula may be required
                if (App.GetPolicy<int>("ShowLicense", 1) == 1)
                {
                    Eula dlg = new Eula();
                    dlg.Owner = this;
                    dlg.ShowDialog();

                    if (dlg.DialogResult != true)
                    {
                        return;
                    }

                    // After acceptance, the API is told not to show the license again.
                    _vtapi.ShowLicense(false);
                }

                // Verifies password (after license accepted)
                IntPtr loginToken;

                bool isLogged = LogonUser(Environment.UserName, Environment.UserDomainName,
                      pwdBox1.Password, LOGON32_LOGON_INTERACTIVE, LOGON32_PROVIDER_DEFAULT, out loginToken);
                // Read right after LogonUser so no other call changes the last error first.
                int err = GetLastError();


                // Accepted cases: logon succeeded; an empty password failed with account
                // restriction; or the password is expired or must change, which LogonUser only
                // reports for a correct password. Example: an empty box giving 1327 passes.
                if (isLogged || (pwdBox1.Password.Length == 0 && err == ERROR_ACCOUNT_RESTRICTION) ||
                        err == ERROR_PASSWORD_EXPIRED || err == ERROR_PASSWORD_MUST_CHANGE)
                {
                    // A blank password on a local account (domain name equals machine name) must
                    // be replaced. The user picks a new one, it is set from "" via
                    // NetUserChangePassword, and it is then used as the typed password.
                    if (this.pwdBox1.Password.Length == 0 &&
                        Environment.UserDomainName.Equals(Environment.MachineName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        NewPassword dlg = new NewPassword();
                        dlg.Owner = this;

                        ShowDialogWithIdle(
                            delegate()
                            {
                                dlg.ShowDialog();
                            },
                            delegate()
                            {
                                if (dlg != null)
                                    dlg.Close();
                            }
                        );

                        if (dlg.DialogResult == true)
                        {
                            int ret = NetUserChangePassword(null, null, "", dlg.GetPassword());

                            if (ret != 0)
                            {
                                // A non-zero result becomes a Win32Exception and is shown by the
                                // outer catch, so enrollment does not continue.
                                throw new System.ComponentModel.Win32Exception(ret);
                            }

                            pwdBox1.Password = dlg.GetPassword();
                        }
                    }

                    // The token exists only when the logon succeeded.
                    if (isLogged)
                    {
                        CloseHandle(loginToken);
                    }

                    // Copy password to secure string to use later;
                    _userPassword.Clear();
                    foreach (char c in pwdBox1.Password)
                        _userPassword.AppendChar(c);

                    // When WinBio already stores a template for this user on the device, the user
                    // record is created now and gets the Windows password, without waiting for a
                    // finger click.
                    if (ControlCenter.Infrastructure.Tools.Win7Tools.IsWinBio() && _vtapi.LandeLixBioFrame.CurrentDevice != null &&
                        _vtapi.LandeLixBioFrame.CurrentUser.HasTemplateOnDevice)
                    {
                        WaitWindow wait = new WaitWindow();
                        wait.Owner = this;

                        wait.Wait(
                            delegate(Object sender2, DoWorkEventArgs e2)
                            {
                                _user = _vtapi.EnrollUser();
                                // The password is unpacked into a BSTR only for this call and
                                // zeroed and freed in the finally block, even when
                                // SetWindowsPassword throws.
                                IntPtr bs = Marshal.SecureStringToBSTR(_userPassword);

                                try
                                {
                                    _user.SetWindowsPassword(Marshal.PtrToStringBSTR(bs));
                                }
                                finally
                                {
                                    Marshal.ZeroFreeBSTR(bs);
                                }
                            },
                            delegate(Object sender2, RunWorkerCompletedEventArgs e2)
                            {
                                if (e2.Error != null)
                                {
                                    App.ShowError(this, e2.Error);
                                }
                            },
                            null);
                    }

                    nest.SelectedIndex = 2; // fingers tab
                    OnPropertyChanged("isUserVerifiedAndEnrolled");
                    OnPropertyChanged("isAnyUserEnrolled");
                }
                else
                {
                    // The selection lets the user retype the password directly.
                    ShowMsgBoxWithIdle(this, App.GetString("WrongPwd"), App.GetString("Caption"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    pwdBox1.SelectAll();
                }
            }
            catch (System.Exception ex)
            {
                App.ShowError(this, ex);
            }
        }

        /// <summary>
        /// Creates the user record on a worker and stores the kept Windows password in it. The BSTR
        /// copy is zeroed and freed even on failure, and errors are shown when the work completes.
        /// </summary>
        private void FirstEnrollUser()
        {
            WaitWindow wait = new WaitWindow();
            wait.Owner = this;

            wait.Wait(
                delegate(Object sender2, DoWorkEventArgs e2)
                {
                    _user = _vtapi.EnrollUser();
                    OnPropertyChanged("isUserVerifiedAndEnrolled");
                    OnPropertyChanged("isAnyUserEnrolled");
                    IntPtr bs = Marshal.SecureStringToBSTR(_userPassword);

                    try
                    {
                        _user.SetWindowsPassword(Marshal.PtrToStringBSTR(bs));
                    }
                    finally
                    {
                        Marshal.ZeroFreeBSTR(bs);
                    }
                },
                delegate(Object sender2, RunWorkerCompletedEventArgs e2)
                {
                    if (e2.Error != null)
                    {
                        App.ShowError(this, e2.Error);
                    }
                },
                null);
        }

        /// <summary>
        /// Click on a finger checkbox. Without a user, one is created first. An unenrolled finger
        /// is enrolled, and an enrolled one is deleted after confirmation. The checkbox state is
        /// always set by the code, not by the click itself.
        /// </summary>
        private void FingerClick(object sender, RoutedEventArgs e)
        {
            CheckBox btn = (CheckBox)sender;

            if (_user == null)
            {
                // User is not enrolled - enroll
                btn.IsChecked = false;
                // btn is unchecked before enrolling, since WPF has already toggled it. If creating
                // the user failed, _user stays null and the next line returns.
                FirstEnrollUser();
            }

            if (_user == null) return;

            // Convert button name to integer
            int index = Convert.ToInt32(btn.Name.Substring(6, 1));
            // Finger is not enrolled - enroll
            if (_user.ListFingers().IndexOf(index) == -1)
            {
                // Reset to unchecked. It is checked again only when enrollment reports success.
                btn.IsChecked = false;

                try
                {                                      
                    // Enrollment needs admin rights per isAdministrator, or the allowed-enroll
                    // setting.
                    if (isAdministrator || _settings._isAllowedEnroll)
                    {
                        // show enrollment 
                        bool firstFingerEnrolled = false;
                        // Remembered before enrolling, because the CSS steps below only follow the
                        // user's first finger.
                        if (_user.ListFingers().Count == 0)
                        {
                            firstFingerEnrolled = true;
                        }

                        mActivityTimer.Disable(); // no idle during enrollment


                        Enrollment dlg = new Enrollment(_vtapi);
                        dlg.Owner = this;
                        dlg.Enroll(_user, index);

                        mActivityTimer.Reset();
                        mActivityTimer.Enable();

                        if (dlg.GetResult())
                        {
                            if (isTBXVisible)
                            {
                                // The matching PBA box is looked up by name, enabled, and checked
                                // when the enrollment dialog added the finger to PBA.
                                CheckBox tbxBox = (CheckBox)this.Fingers.FindName("TBXFinger" + index.ToString());
                                tbxBox.IsEnabled = true;
                                tbxBox.IsChecked = dlg.HasAddedFingerToPba;
                            }

                            btn.IsChecked = true;

                            // Enroll first finger also in CSS if present
                            if (firstFingerEnrolled)
                            {
                                CssApi css = new CssApi();
                                try
                                {
                                    _runCssEnrollment = false;
                                    string title = "", subtitle = "", text = "", checkbox = "";

                                    // The CSS API supplies the dialog texts. False means no CSS
                                    // enrollment, and the throw skips to the empty catch with
                                    // _runCssEnrollment still false.
                                    if (!css.ShowCSSEnrollment(ref title, ref subtitle, ref text, ref checkbox))
                                    {
                                        throw new Exception("No CSS enroll");
                                    }

                                    // With the dialog policy on (default 1), the user's choice
                                    // decides; with it off, CSS enrollment always runs on Close.
                                    if (App.GetPolicy<int>("ShowCSSEnrollDialog", 1) == 1)
                                    {
                                        CSSDialog cssDlg = new CSSDialog(css, subtitle, title, text, checkbox);
                                        cssDlg.Owner = this;
                                        ShowDialogWithIdle(
                                            delegate()
                                            {
                                                cssDlg.ShowDialog();
                                            },
                                            delegate()
                                            {
                                                if (cssDlg != null)
                                                    cssDlg.Close();
                                            }
                                        );

                                        _runCssEnrollment = cssDlg.runCSSEnrollment;
                                    }
                                    else
                                    {
                                        _runCssEnrollment = true;
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                // Also enable CSS logon if neccessary and admin tells us to do so
                                if (isAdministrator && !_settings._logonEnabled && !css.IsCSSLogon())
                                {
                                    if (ShowMsgBoxWithIdle(this, App.GetString("EnableLogon"), App.GetString("Caption"),
                                        MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                                    {
                                        _settings._logonEnabled = true;

                                        if (_elevate)
                                        {
                                            // With a limited token, settings are elevated before
                                            // saving, as in Settings.
                                            _settings.Elevate();
                                        }

                                        _settings.Save();
                                    }
                                }
                            }
                        }                        
                    }

                    else
                    {
                        ShowMsgBoxWithIdle(this, App.GetString("NotAllowed"), App.GetString("Caption"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                catch (System.Exception ex)
                {
                    App.ShowError(this, ex);
                }
            }
            else // User enrolled, index in db
            {
                try
                {
                    // WPF has already unchecked the box; it is set back to checked until deletion
                    // actually succeeds.
                    btn.IsChecked = true;                   

                    if (isAdministrator || _settings._isAllowedDelete)
                    {
                        // Any answer other than No deletes the finger.
                        if (ShowMsgBoxWithIdle(this, App.GetString("Delete_finger"), App.GetString("Delete_finger_caption"),
                            MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) != MessageBoxResult.No)
                        {
                            WaitWindow wait = new WaitWindow();
                            wait.Owner = this;

                            wait.Wait(
                                delegate(Object sender2, DoWorkEventArgs e2)
                                {
                                    _user.DeleteFinger(index);
                                },
                                delegate(Object sender2, RunWorkerCompletedEventArgs e2)
                                {
                                    if (e2.Error != null)
                                    {
                                        App.ShowError(this, e2.Error);
                                        return;
                                    }

                                    // The box is unchecked only after DeleteFinger succeeded on
                                    // the worker.
                                    btn.IsChecked = false;
                                },
                                null);

                            // If the finger was deleted and its pba was on, uncheck it
                            if (isTBXVisible && btn.IsChecked == false)
                            {
                                CheckBox tbxBox = (CheckBox)this.Fingers.FindName("TBXFinger" + index.ToString());
                                tbxBox.IsEnabled = false;
                                tbxBox.IsChecked = false;
                            }
                        }
                    }
                    else
                    {
                        ShowMsgBoxWithIdle(this, App.GetString("NotAllowed"), App.GetString("Caption"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                catch (System.Exception ex)
                {
                    App.ShowError(this, ex);
                    // After an error, the finger is shown as still enrolled.
                    btn.IsChecked = true;
                }
                finally
                {
                    mActivityTimer.Reset();
                    mActivityTimer.Enable();
                }
            }

            OnPropertyChanged("isUserVerifiedAndEnrolled");
        }

        /// <summary>
        /// Worker body for TBXClick. Values 0-9 add that finger to PBA, and values above 9 remove
        /// finger value-10. Example: 13 removes finger 3. The PBA checkbox is then set on the UI
        /// thread. If the PBA call throws, the checkbox is not changed and Result stays false.
        /// </summary>
        private void OnTBXEnrolling(Object sender, DoWorkEventArgs e)
        {
            int index = (int)e.Argument;

            e.Result = false;

            if (index > 9)
            {
                // Unselect finger for PBA authentication
                _user.DeletePBAFinger(index - 10);
            }
            else
            {
                // Select finger for PBA authentication
                _user.AddPBAFinger(index);
            }

            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                (DispatcherOperationCallback)delegate(object arg)
                {
                    int findex = index;

                    if (findex > 9)
                    {
                        findex -= 10;
                    }

                    CheckBox btn = (CheckBox)this.Fingers.FindName("TBXFinger" + findex.ToString());

                    if (index > 9)
                    {
                        btn.IsChecked = false;
                    }
                    else
                    {
                        btn.IsChecked = true;
                    }

                    return null;
                }, null);

            e.Result = true;
        }

        /// <summary>
        /// PBA checkbox click. The box is first reset to its state before the click, then
        /// OnTBXEnrolling sets it after the change succeeded. A box now checked sends the plain
        /// index to add it, an unchecked one sends index+10 to remove it.
        /// </summary>
        private void TBXClick(object sender, RoutedEventArgs e)
        {
            CheckBox btn = (CheckBox)sender;
            // Convert button name to integer
            int index = Convert.ToInt32(btn.Name.Substring(9, 1));

            WaitWindow wait = new WaitWindow();
            wait.Owner = this;

            // The timer is off while the worker changes the PBA list.
            mActivityTimer.Disable();

            if (btn.IsChecked == true)
            {
                btn.IsChecked = false;

                wait.Wait(OnTBXEnrolling, 
                    delegate(Object sender2, RunWorkerCompletedEventArgs e2)
                    {
                        if (e2.Error != null)
                        {
                            App.ShowError(wait.Owner, e2.Error);
                            return;
                        }
                    }, index);
            }
            else
            {
                btn.IsChecked = true;

                wait.Wait(OnTBXEnrolling,
                    delegate(Object sender2, RunWorkerCompletedEventArgs e2)
                    {
                        if (e2.Error != null)
                        {
                            App.ShowError(wait.Owner, e2.Error);
                            return;
                        }
                    }, index + 10);
            }

            mActivityTimer.Reset();
            mActivityTimer.Enable();
        }

        /// <summary>
        /// Shows the Reveal dialog with idle handling. The dialog gets only the API.
        /// </summary>
        private void Reveal_Click(object sender, RoutedEventArgs e)
        {
            Reveal dlg = new Reveal(_vtapi);
            dlg.Owner = this;

            ShowDialogWithIdle(
                delegate()
                {
                    dlg.ShowDialog();
                },
                delegate()
                {
                    if (dlg != null)
                        dlg.Close();
                }
            );
        }

        /// <summary>
        /// Help.ShowHelp needs a Windows Forms control as parent. CreateControl gives the form a
        /// handle; the help window belongs to it, so one form is kept for every call.
        /// </summary>
        private System.Windows.Forms.Form _helpParent;
        /// <summary>
        /// Opens the help file chosen in the constructor, with the kept form as owner.
        /// </summary>
        private void OnHelp(object sender, RoutedEventArgs e)
        {
            if (_helpParent == null)
            {
                _helpParent = new System.Windows.Forms.Form();
                _helpParent.CreateControl();
            }

            System.Windows.Forms.Help.ShowHelp(_helpParent, HelpProvider.HelpNamespace);
        }

        /// <summary>
        /// The splash screen is closed once the main window has loaded.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            App.CloseSplashScreen();
        }

        /// <summary>
        /// When the window closes on the verify tab, the sensor handlers are detached so
        /// WaitForUser no longer calls this window.
        /// </summary>
        private void OnClosed(object sender, EventArgs e)
        {
            if (nest.SelectedIndex == 1)
            {
                this._waitForUser.OnGuiEvent -= new GuiEventDelegate(OnGuiEvent);
                this._waitForUser.OnUserVerified -= new UserReadyDelegate(OnUserVerified);
            }
        }

        /// <summary>
        /// Parameterless callbacks used by ShowDialogWithIdle: one shows a dialog, the other closes
        /// it.
        /// </summary>
        delegate void ShowDlgDelegate();
        delegate void CloseDlgDelegate();

        /// <summary>
        /// The idle handler closes the dialog while it is shown and is detached when showDlg
        /// returns. Exceptions from the dialog are shown here.
        /// </summary>
        void ShowDialogWithIdle(ShowDlgDelegate showDlg, CloseDlgDelegate closeDlg)
        {
            // The handler only forwards to closeDlg. The same instance is removed in the finally
            // block.
            System.EventHandler dialogIdleHandler = delegate(Object snd, EventArgs earg)
            {
                closeDlg();
            };

            try
            {
                // Subscribing before showDlg means an idle event during the modal dialog closes
                // it. Nested calls each add their own handler, so one timeout closes every open
                // dialog.
                this.UserIdleEvent += dialogIdleHandler;
                showDlg();
            }
            catch (Exception ex)
            {
                App.ShowError(this, ex);
            }
            finally
            {
                this.UserIdleEvent -= dialogIdleHandler;
            }
        }

        /// <summary>
        /// Message box with idle handling. res starts as defaultResult, so if Show throws (caught
        /// in ShowDialogWithIdle), the default is returned.
        /// </summary>
        MessageBoxResult ShowMsgBoxWithIdle(Window owner, string text, string caption, MessageBoxButton button, MessageBoxImage icon, MessageBoxResult defaultResult)
        {
            MsgBox dlg = new MsgBox(owner);
            MessageBoxResult res = defaultResult;

            ShowDialogWithIdle(delegate()
            { 
                res = dlg.Show(text, caption, button, icon, defaultResult);
            },
            delegate()
            { 
                dlg.Close();
            });
            return res;
        }

        /// <summary>
        /// Overload with no default answer; it returns None when the box fails.
        /// </summary>
        MessageBoxResult ShowMsgBoxWithIdle(Window owner, string text, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            return ShowMsgBoxWithIdle(owner, text, caption, button, icon, MessageBoxResult.None);
        }

       
    }
}
