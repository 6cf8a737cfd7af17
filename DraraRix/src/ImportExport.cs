/*
 * A WPF window that imports or exports either the current user's enrolment (.vtp) or a whole
 * backup (.vts) through the VtapiClr BioFrame and User objects. The choice is made from the
 * selected tab and radio buttons when OK is clicked. Each operation picks a file, asks for a
 * password through PasswordDlg, then runs the library call inside a WaitWindow and reads or writes
 * the bytes. Modal dialogs go through ShowDialogWithIdle, so raising UserIdleEvent closes the one
 * currently shown. Callers read UserWasImported and UserWasDeleted after the window closes.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows;

namespace DraraRix
{
    public partial class ImportExport : System.Windows.Window, INotifyPropertyChanged
    {
        /// <summary>
        /// Passed in by the caller; it makes isAdministrator true regardless of role, and on the
        /// second tab makes isElevationRequired true.
        /// </summary>
        private bool _elevate;
        /// <summary>
        /// Library handle used for the whole-store calls and also for the single-user import.
        /// </summary>
        private VtapiClr.BioFrame _vtapi;
        /// <summary>
        /// The current user; its finger list picks the default radio button, it produces the
        /// single-user export, and it is deleted before an import of a file that matches this
        /// account.
        /// </summary>
        private VtapiClr.User _user;
        /// <summary>
        /// Set by OK_Click from the result of either import path.
        /// </summary>
        private bool _userImported;
        /// <summary>
        /// Set only when ImportUser deletes the existing user before importing.
        /// </summary>
        private bool _deleted;

        /// <summary>
        /// Raised from outside through OnUserIdle; ShowDialogWithIdle attaches a handler for the
        /// lifetime of each modal dialog so that idle closes it.
        /// </summary>
        public event EventHandler UserIdleEvent;
        public void OnUserIdle()
        {
            // Copying to a local keeps the null test and the call on the same delegate even if the
            // last handler detaches in between.
            EventHandler ev = UserIdleEvent;
            if (ev != null) ev(this, null);
        }
        delegate void ShowDlgDelegate();
        delegate void CloseDlgDelegate();

        /// <summary>
        /// Runs showDlg, which blocks while a modal dialog is open, with a temporary UserIdleEvent
        /// handler that calls closeDlg. The handler is removed in finally whether the dialog
        /// returns or throws, and exceptions from showDlg are caught, so callers see only what the
        /// delegate stored.
        /// </summary>
        private void ShowDialogWithIdle(ShowDlgDelegate showDlg,
            CloseDlgDelegate closeDlg)
        {
            EventHandler h = ((x, y) =>
            {
                closeDlg();
            });
            try
            {
                UserIdleEvent += h;
                showDlg();
            }
            catch (Exception) { }
            finally
            {
                UserIdleEvent -= h;
            }
        }

        private MessageBoxResult ShowMsgBoxWithIdle(
            System.Windows.Window owner, string text, string caption, 
            MessageBoxButton button, MessageBoxImage icon,
            MessageBoxResult defaultResult)
        {
            MsgBox dlg = new MsgBox(owner);
            // If Show throws, the caught exception leaves res at defaultResult, which is what the
            // caller receives.
            MessageBoxResult res = defaultResult;
            ShowDialogWithIdle(
                () => { res = dlg.Show(text, caption, button, icon,
                    defaultResult); },
                () => { dlg.Close(); });
            return res;
        }

        /// <summary>
        /// Same as the overload above, with MessageBoxResult.None as the fallback result.
        /// </summary>
        private MessageBoxResult ShowMsgBoxWithIdle(System.Windows.Window owner,
            string text, string caption, MessageBoxButton button,
            MessageBoxImage icon)
        {
            return ShowMsgBoxWithIdle(owner, text, caption, button, icon,
                MessageBoxResult.None);
        }

        /// <summary>
        /// False for a null user; otherwise true only when at least one finger is listed.
        /// </summary>
        public bool IsUserEnrolled
        {
            get { return (_user != null) && (_user.ListFingers().Count > 0); }
        }

        public bool UserWasDeleted
        {
            get { return _deleted; }
        }

        public ImportExport(VtapiClr.BioFrame vtapi, VtapiClr.User user, bool elevate)
        {
            _elevate = elevate;
            _userImported = false;
            _vtapi = vtapi;
            _user = user;
            _deleted = false;
            InitializeComponent();

            // Enrolled users start on export and others on import; on the whole-store tab export
            // is always preselected.
            if (IsUserEnrolled)
            {
                exportUser.IsChecked = true;
            }
            else
            {
                importUser.IsChecked = true;
            }
            exportAll.IsChecked = true;
        }

        /************************************************** INotifyPropertyChanged **/
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// True when the current Windows identity is in the built-in Administrators role, or
        /// whenever _elevate was passed as true.
        /// </summary>
        public bool isAdministrator
        {
            get
            {
                WindowsIdentity identity = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(identity);

                return (principal.IsInRole(WindowsBuiltInRole.Administrator) || _elevate);
            }
        }
        /// <summary>
        /// True only when the second tab (index 1, whole-store operations) is selected and _elevate
        /// is set; tabControl_SelectionChanged raises PropertyChanged for it.
        /// </summary>
        public bool isElevationRequired
        {
            get { return ((tabControl.SelectedIndex == 1)&&(_elevate)); }
        }
        /************************************************** import / export user **/
        public bool ImportUser()
        {
            // Returns true only when the background import runs without throwing. It returns false
            // when the file or password dialog is cancelled, or when the user declines to delete
            // the existing enrolment.
            bool ret = false;
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            dlg.CheckFileExists = true;
            dlg.Filter = App.GetString("Filter");
            dlg.DefaultExt = ".vtp";
            dlg.ValidateNames = true;
            // ShowDialog returns bool?, so comparing with true treats both false and null as
            // cancel.
            if (dlg.ShowDialog(this) == true)
            {
                FileStream fs = dlg.OpenFile() as FileStream;
                try
                {
                    PasswordDlg pwdDlg = new PasswordDlg(false);
                    pwdDlg.Owner = this;
                    ShowDialogWithIdle(() => { pwdDlg.ShowDialog(); },
                        () => { if (pwdDlg != null) pwdDlg.Close(); });
                    // The early return still runs the finally below, which disposes the opened
                    // stream.
                    if (pwdDlg.DialogResult != true) return false;

                    BinaryReader br = new BinaryReader(fs);
                    // The header starts with three Int32 values in BitConverter's byte order: a
                    // cookie, the byte length of the text that follows, and the code page used to
                    // decode that text.
                    byte[] data = br.ReadBytes(12);
                    int cookie = BitConverter.ToInt32(data, 0);
                    int len = BitConverter.ToInt32(data, 4);
                    int codepage = BitConverter.ToInt32(data, 8);
                    // The owner check runs only for the expected cookie and a length under 255.
                    // Any other file skips it and is still imported whole.
                    if (cookie == 0x5B481310 && len < 255)
                    {
                        Encoding enc = Encoding.GetEncoding(codepage);
                        string header = enc.GetString(br.ReadBytes(len));
                        // For "Version 3.0" (compared case-insensitively), a second length and
                        // code-page pair follows, then the account name. Prefixing "User " gives
                        // it the same form as a header whose first text is already "User name".
                        if (String.Compare(header, "Version 3.0", true) == 0)
                        {
                            data = br.ReadBytes(8);
                            len = BitConverter.ToInt32(data, 0);
                            codepage = BitConverter.ToInt32(data, 4);
                            enc = Encoding.GetEncoding(codepage);
                            header = "User " + enc.GetString(br.ReadBytes(len));
                        }
                        // There must be text after the prefix. For example, "User DOM/alice"
                        // becomes "DOM/alice".
                        if (header.Length > "User ".Length)
                        {
                            header = header.Substring("User ".Length);
                            string user;
                            // A local account, where the domain is empty or equals the machine
                            // name, is compared by user name alone. Otherwise it is compared as
                            // "domain/user" with a forward slash.
                            if (Environment.UserDomainName == "" ||
                                (String.Compare(Environment.UserDomainName, Environment.MachineName, true) == 0))
                            {
                                user = Environment.UserName;
                            }
                            else
                            {
                                user = Environment.UserDomainName + "/" + Environment.UserName;
                            }
                            // A case-insensitive match means the file belongs to this account, so
                            // its existing enrolment is removed before the import.
                            if (String.Compare(header, user, true) == 0)
                            {
                                bool confirmDel = true;
                                // Exceptions from listing or deleting are caught here and the
                                // import continues; if DeleteUser threw, _deleted stays false.
                                try
                                {
                                    // The user is asked only when fingers are enrolled; with none,
                                    // DeleteUser runs without a prompt.
                                    if (_user.ListFingers().Count > 0)
                                    {
                                        confirmDel = ShowMsgBoxWithIdle(this, App.GetString("DeleteUser"), App.GetString("Caption"),
                                            MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
                                    }
                                    if (confirmDel)
                                    {
                                        _user.DeleteUser();
                                        _deleted = true;
                                    }
                                    else
                                    {
                                        // Declining aborts the import; the finally still disposes
                                        // the stream.
                                        return false;
                                    }
                                }
                                catch (Exception) { }
                            }
                        }
                    }
                    // The header reads moved the position, so the stream is rewound and the
                    // library receives the complete file, header included.
                    fs.Position = 0;
                    data = br.ReadBytes((int)fs.Length);
                    var wait = new WaitWindow() { Owner = this };
                    // The first delegate imports and sets ret only if ImportUser returns without
                    // throwing; the second reports e2.Error through App.ShowError.
                    wait.Wait((sender2, e2) =>
                    {
                        _vtapi.ImportUser(data, pwdDlg.Password, true);
                        ret = true;
                    }, (sender2, e2) =>
                    {
                        if (e2.Error != null) App.ShowError(this, e2.Error);
                    }, null);
                }
                finally
                {
                    // Runs on every exit, including the early false returns above.
                    if (fs != null) fs.Dispose();
                }
            }
            return ret;
        }

        public bool ExportUser()
        {
            // Becomes true once the export call returns without throwing. The file is written only
            // if non-empty data came back, and the default file name is the user name plus ".vtp".
            bool ret = false;
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = Environment.UserName + ".vtp";
            dlg.DefaultExt = ".vtp";
            dlg.Filter = App.GetString("Filter");
            dlg.ValidateNames = true;


            if (dlg.ShowDialog() == true)
            {
                WaitWindow wait = new WaitWindow();
                wait.Owner = this;

                // Passing true makes the dialog require the password typed twice to match.
                PasswordDlg pwdDlg = new PasswordDlg(true);
                pwdDlg.Owner = this;
                ShowDialogWithIdle(() => { pwdDlg.ShowDialog(); },
                    () => { if (pwdDlg != null) pwdDlg.Close(); });
                if (pwdDlg.DialogResult != true) return false;

                // Starts empty rather than null, so the length check skips writing when the export
                // threw.
                byte[] data = new byte[] { };
                wait.Wait((sender2, e2) =>
                {
                    data = _user.ExportUser(pwdDlg.Password);
                    ret = true;
                }, (sender2, e2) =>
                {
                    if (e2.Error != null) App.ShowError(this, e2.Error);
                }, null);
                if ((data != null) && (data.Length > 0))
                {
                    // FileMode.Create overwrites an existing file of the same name.
                    FileStream fs = new FileStream(dlg.FileName, FileMode.Create);
                    try
                    {
                        BinaryWriter bw = new BinaryWriter(fs);
                        bw.Write(data);
                    }
                    finally
                    {
                        if (fs != null) fs.Dispose();
                    }
                }
            }
            return ret;
        }

        public bool ExportAll()
        {
            // Unlike ExportUser, this becomes true only after the backup bytes are written to
            // disk.
            bool ret = false;
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = "backup.vts";
            dlg.DefaultExt = ".vts";
            dlg.Filter = App.GetString("Filter2");
            dlg.ValidateNames = true;

            if (dlg.ShowDialog() == true)
            {
                WaitWindow wait = new WaitWindow();
                wait.Owner = this;

                PasswordDlg pwdDlg = new PasswordDlg(true);
                pwdDlg.Owner = this;
                ShowDialogWithIdle(() => { pwdDlg.ShowDialog(); },
                    () => { if (pwdDlg != null) pwdDlg.Close(); });
                if (pwdDlg.DialogResult != true) return false;

                byte[] data = new byte[] { };
                // When AssureElevated returns false, nothing is exported and the method returns
                // false, after the password has already been collected.
                if (VtapiClr.SystemTools.AssureElevated())
                {
                    wait.Wait((sender2, e2) => { data = _vtapi.ExportAll(pwdDlg.Password, true, true, false); },
                        (sender2, e2) =>
                        {
                            if (e2.Error != null) App.ShowError(this, e2.Error);
                        }, null);

                    if ((data != null) && (data.Length > 0))
                    {
                        FileStream fs = new FileStream(dlg.FileName, FileMode.Create);
                        try
                        {
                            BinaryWriter bw = new BinaryWriter(fs);
                            bw.Write(data);
                            ret = true;
                        }
                        finally
                        {
                            if (fs != null) fs.Dispose();
                        }
                    }
                }
            }
            return ret;
        }

        public bool ImportAll()
        {
            // Confirmation with the "DeleteUser" text comes before any file is chosen; any answer
            // but Yes returns false.
            if (ShowMsgBoxWithIdle(this, App.GetString("DeleteUser"), App.GetString("Caption"),
                MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return false;
            }

            bool ret = false;
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.CheckFileExists = true;
            dlg.Filter = App.GetString("Filter2");
            dlg.DefaultExt = ".vts";
            dlg.ValidateNames = true;

            if (dlg.ShowDialog(this) == true)
            {
                FileStream fs = dlg.OpenFile() as FileStream;
                try
                {
                    PasswordDlg pwdDlg = new PasswordDlg(false);
                    pwdDlg.Owner = this;
                    ShowDialogWithIdle(() => { pwdDlg.ShowDialog(); },
                        () => { if (pwdDlg != null) pwdDlg.Close(); });
                    if (pwdDlg.DialogResult != true) return false;

                    BinaryReader br = new BinaryReader(fs);
                    // The backup is passed to the library whole, without the header check that
                    // ImportUser performs.
                    byte[] data = br.ReadBytes((int)fs.Length);
                    WaitWindow wait = new WaitWindow();
                    wait.Owner = this;
                    
                    if (VtapiClr.SystemTools.AssureElevated())
                    {
                        // Here ret is the library's own return value, not just the absence of an
                        // exception; it stays false if elevation is refused.
                        wait.Wait((sender2, e2) => { ret = _vtapi.ImportAll(data, pwdDlg.Password, true, true, true, false, false); },
                            (sender2, e2) =>
                            {
                                if (e2.Error != null) App.ShowError(this, e2.Error);
                            }, null);
                    }
                }
                finally
                {
                    if (fs != null) fs.Dispose();
                }
            }
            return ret;
        }

        public bool UserWasImported
        {
            get { return _userImported; }
        }
        /************************************************** OK clicked **/
        private void OK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Tab 0 handles the current user and the other tab whole-store backups. Because
            // success starts true, checking neither radio button still shows the success message
            // and closes the window.
            try
            {
                bool success = true;
                bool reboot = false;

                if (tabControl.SelectedIndex == 0)
                {
                    if (importUser.IsChecked == true)
                    {
                        success = ImportUser();
                        _userImported = success;
                    }
                    else if (exportUser.IsChecked == true)
                    {
                        success = ExportUser();
                    }
                }
                else
                {
                    if (importAll.IsChecked == true)
                    {
                        success = ImportAll();
                        // A reboot is offered only when the whole-store import succeeded.
                        reboot = true;
                        _userImported = success;
                    }
                    else if (exportAll.IsChecked == true)
                    {
                        success = ExportAll();
                    }
                }

                // On failure the window stays open so the user can try again or cancel.
                if (success)
                {
                    if (reboot)
                    {
                        if (ShowMsgBoxWithIdle(this, App.GetString("SuccessReboot"), App.GetString("Caption"),
                            MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            VtapiClr.SystemTools.Reboot(false);
                        }
                    }
                    else
                    {
                        ShowMsgBoxWithIdle(this, App.GetString("Success"), App.GetString("Caption"),
                            MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown before a result is known are shown here, and the window stays
                // open.
                App.ShowError(this, ex);
            }
        }

        /************************************************** PropertyChanged **/
        protected void OnPropertyChanged(string name)
        {
            // A local copy ensures the delegate tested for null is the one invoked.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        /************************************************** UI event handlers **/
        private void tabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The selected tab feeds isElevationRequired, so bindings on it must be told to
            // refresh.
            OnPropertyChanged("isElevationRequired");
        }

        private void OnCancel(object sender, System.Windows.RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog.
            DialogResult = false;
        }
    }
}
