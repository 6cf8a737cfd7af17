/*
 * Manages a user's one-time-password tokens in WPF windows. OtpDlg shows the user's tokens in a
 * list box bound to an OtpTokenData collection, wrapping each token in an OtpTokenInfo that reads
 * its display values from the token on demand and raises change notifications that drive the item
 * template's renaming, focus and title-size behaviour. Adding a token runs module selection and
 * then OtpImportDlg, which collects RSA file or web details or an OATH secret and counter, runs
 * the import in a WaitWindow and exposes the new token through ImportedToken. Renaming, keyboard
 * handling and click selection work by finding controls inside the list box's generated item
 * containers.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Interop;
using System.Windows.Media;
using LandeLix.Otp;
using LandeLix.Otp.Hotp;
using VtapiClr;

namespace DraraRix {
  public partial class OtpDlg : Window, INotifyPropertyChanged {
    BioFrame _vtapi;
    User _user;
    /// <summary>
    /// Collection taken from tokens.ItemsSource in the constructor; adding to it or removing from
    /// it updates the list box.
    /// </summary>
    OtpTokenData _data;
    
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Copies the handler to a local so that the null check and the call use the same delegate.
    /// </summary>
    protected void OnPropertyChanged(String name) {
      PropertyChangedEventHandler ev = PropertyChanged;
      if(ev != null)
        ev(this, new PropertyChangedEventArgs(name));
    }

    /// <summary>
    /// These computed properties do not raise notifications themselves; OnSelectionChanged raises
    /// them whenever the selection changes.
    /// </summary>
    public bool IsSingleTokenSelected { get { return tokens.SelectedItems.Count == 1; } }
    public bool IsTokenSelected { get { return tokens.SelectedItems.Count > 0; } }
    /// <summary>
    /// Always starts with the token-type line. RSA SecurID tokens add user id, serial number and
    /// formatted expiration date lines, and OATH TOTP tokens add two line breaks. Any other type
    /// gets only the first line.
    /// </summary>
    public string TokenDescription {
      get {
        if(tokens.SelectedItem == null)
          return "";

        OtpTokenInfo token = (OtpTokenInfo)tokens.SelectedItem;
        String descr = App.GetString("OtpDetailTokenType") + ": " + token.Description + "\r\n";

        if(token.Token.OtpModule.Type == ModuleType.OTP_MOD_RSA_SECURID_CR) {
          descr += App.GetString("OtpDetailUserId") + ": " + token.UserId + "\r\n";
          descr += App.GetString("OtpDetailSerialNr") + ": " + token.SerialNr + "\r\n";
          descr += App.GetString("OtpDetailExpirationDate") + ": " + token.ExpirationDate;
        } else if(token.Token.OtpModule.Type == ModuleType.OTP_MOD_OATH_TOTP_CR)
          descr += "\r\n\r\n";
        return descr;
      }
    }
    
    public OtpDlg(BioFrame vtapi, User user) {
      _vtapi = vtapi;
      _user = user;

      InitializeComponent();
      otpLink.Click += (object d, RoutedEventArgs e) => { OnOtpLink(); };

      // Relies on InitializeComponent having set ItemsSource to an OtpTokenData, so this must come
      // after that call.
      _data = tokens.ItemsSource as OtpTokenData;
      foreach(Token t in _user.OtpListTokens(null))
        _data.Add(new OtpTokenInfo(_vtapi, t));

      // Selecting the first token fills the description and enables the buttons at once; an empty
      // list leaves nothing selected.
      if(tokens.Items.Count > 0)
        tokens.SelectedIndex = 0;
    }

    private void Cancel(object sender, RoutedEventArgs e) {
      Close();
    }

    /// <summary>
    /// Ok and Cancel both just close, because renames and deletions are already written to the
    /// tokens when they happen.
    /// </summary>
    private void Ok(object sender, RoutedEventArgs e) {
      Close();
    }

    private void Add(object sender, RoutedEventArgs e) {
      try {
        OtpSelectModuleDlg moduleDlg = new OtpSelectModuleDlg(_vtapi);
        bool? ok = null;
        // When the module dialog is not worth showing, it is closed without being displayed, and
        // success simply means it already chose a Module.
        if(moduleDlg.IsMeaningful) {
          moduleDlg.Owner = this;
          ok = moduleDlg.ShowDialog();
        } else {
          ok = moduleDlg.Module != null;
          moduleDlg.Close();
        }
        if(ok == true) {
          OtpImportDlg importer = new OtpImportDlg(_vtapi, moduleDlg.Module, _user);
          importer.Owner = this;
          importer.ShowDialog();
          // ImportedToken stays null when the import dialog is closed without a successful import,
          // so nothing is added in that case.
          if(importer.ImportedToken != null)
            _data.Add(new OtpTokenInfo(_vtapi, importer.ImportedToken));
        }
      } catch(Exception err) {
        App.ShowError(this, err);
      }
    }

    /// <summary>
    /// Depth-first search that returns the first descendant of the requested type, or null if there
    /// is none.
    /// </summary>
    private childItem FindVisualChild<childItem>(DependencyObject obj) where childItem : DependencyObject {
      for(int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++) {
        DependencyObject child = VisualTreeHelper.GetChild(obj, i);
        if(child is childItem)
          return (childItem)child;
        else {
          childItem childOfChild = FindVisualChild<childItem>(child);
          if(childOfChild != null)
            return childOfChild;
        }
      }
      return null;
    }

    /// <summary>
    /// A pos of -1 uses the items view's CurrentItem, and any other value indexes Items. The named
    /// element is then looked up in the data template of that item's container.
    /// </summary>
    private object GetVisualObj(String name, int pos) {
      ListBoxItem item = (ListBoxItem)tokens.ItemContainerGenerator.ContainerFromItem(pos == -1
          ? tokens.Items.CurrentItem : tokens.Items[pos]);
      ContentPresenter cp = FindVisualChild<ContentPresenter>(item);
      DataTemplate dt = cp.ContentTemplate;
      return dt.FindName(name, cp);
    }

    /// <summary>
    /// The token argument only decides whether to look. The box itself is taken from the current
    /// item's container.
    /// </summary>
    private TextBox GetRenamingTextBox(OtpTokenInfo token) {
      if(token == null || !token.IsRenaming)
        return null;
      return (TextBox)GetVisualObj("RenameTitle", -1);
    }

    private void Rename(object sender, RoutedEventArgs e) {
      TextBox edit;
      foreach(OtpTokenInfo ti in tokens.Items) {
        // Renaming is turned on for the selected item and off for every other one. It must be set
        // before GetRenamingTextBox, which returns null for an item that is not renaming.
        ti.IsRenaming = (tokens.SelectedItem == ti);
        if(ti.IsRenaming) {
          edit = GetRenamingTextBox(ti);
          edit.Text = ti.Title;
          edit.SelectAll();
          edit.Focus();
        }
      }
    }

    private void Remove(object sender, RoutedEventArgs e) {
      try {
        // The prompt names the token when one is selected and gives the count otherwise, with Yes
        // as the default button.
        if(System.Windows.MessageBox.Show(tokens.SelectedItems.Count == 1
            ? String.Format(App.GetString("OtpDelete1"), ((OtpTokenInfo)tokens.SelectedItem).Title)
            : String.Format(App.GetString("OtpDeleteN"), tokens.SelectedItems.Count),
            App.GetString("Caption"), MessageBoxButton.YesNo,
            MessageBoxImage.Question, MessageBoxResult.Yes) != MessageBoxResult.Yes)
          return;
        // Copies the selection first, because removing items from _data changes SelectedItems
        // during the loop. If a deletion throws, the earlier tokens stay deleted and the rest are
        // left.
        ArrayList moriturus = new ArrayList();
        moriturus.AddRange(tokens.SelectedItems);
        foreach(OtpTokenInfo mori in moriturus) {
          _user.OtpDeleteToken(mori.Token);
          _data.Remove(mori);
        }
      } catch(Exception err) {
        App.ShowError(this, err);
      }
    }

    private void OnOtpLink() {
      // The OtpSite policy overrides the hyperlink's NavigateUri, which is used as the default.
      // UseShellExecute lets the shell open the URL in the default handler.
      System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(App.GetPolicy<String>("OtpSite", otpLink.NavigateUri.ToString())) { UseShellExecute = true });
    }

    private void OnKeyUp(object sender, KeyEventArgs e) {
      if(e.Key == Key.F2)
        Rename(null, null);
      else if(e.Key == Key.Delete && GetRenamingTextBox((OtpTokenInfo)tokens.SelectedItem) == null)
        Remove(null, null);
    }

    private void OnKeyDown(object sender, KeyEventArgs e) {
      if(e.Key == Key.Escape || e.Key == Key.Return) {
        OtpTokenInfo ti = (OtpTokenInfo)tokens.SelectedItem;
        TextBox edit = GetRenamingTextBox(ti);
        // This reacts only to keys sent from the active rename box. Escape restores the old title
        // without saving, Return commits, and Handled stops any further processing of the key.
        if(sender == edit) {
          if(e.Key == Key.Escape) {
            edit.Text = ti.Title;
            ti.IsRenaming = false;
          } else if(e.Key == Key.Return)
            OnEndRename(sender, e);
          e.Handled = true;
        }
      }
    }

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e) {
      OnPropertyChanged("IsSingleTokenSelected");
      OnPropertyChanged("IsTokenSelected");
      OnPropertyChanged("TokenDescription");
      // Clearing IsFocused on items that lost the selection also ends any rename still open on
      // them.
      foreach(OtpTokenInfo ti in tokens.Items)
        ti.IsFocused = tokens.SelectedItems.Contains(ti);
    }

    private void OnEndRename(object sender, RoutedEventArgs e) {
      OtpTokenInfo ti = (OtpTokenInfo)tokens.SelectedItem;
      TextBox edit = GetRenamingTextBox(ti);
      if(edit != null) {
        try {
          // The Title setter writes the token's Name first. If that write throws, the cached title
          // stays the same, and renaming still ends below.
          ti.Title = edit.Text;
        } catch(Exception err) {
          App.ShowError(this, err);
        }
        ti.IsRenaming = false;
      }
    }

    private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
      OtpTokenInfo anchor, shiftClicked = null;
      ListBoxItem item;
      ContentPresenter cp;
      DataTemplate dt;
      TextBlock tb;
      // Finds the clicked item by comparing the sender with each container's Title TextBlock.
      // Modifier state comes from the Windows Forms ModifierKeys: Ctrl toggles the item, and a
      // plain click replaces the selection.
      foreach(OtpTokenInfo token in tokens.Items) {
        item = (ListBoxItem)tokens.ItemContainerGenerator.ContainerFromItem(token);
        cp = FindVisualChild<ContentPresenter>(item);
        dt = cp.ContentTemplate;
        tb = (TextBlock)dt.FindName("Title", cp);
        if(tb == sender) {
          if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != 0)
            shiftClicked = token;
          else if((System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) != 0) {
            if(tokens.SelectedItems.Contains(token))
              tokens.SelectedItems.Remove(token);
            else
              tokens.SelectedItems.Add(token);
          } else {
            tokens.SelectedItems.Clear();
            tokens.SelectedItems.Add(token);
          }
        }
      }

      if(shiftClicked != null) {
        uint range = 0;
        // The anchor is SelectedItem, which is the first selected item.
        anchor = (OtpTokenInfo)tokens.SelectedItem;
        if(shiftClicked == anchor) {
          tokens.SelectedItems.Clear();
          tokens.SelectedItems.Add(shiftClicked);
          return;
        }
        // range counts the endpoints passed so far: 0 before the first, 1 between them, and 2 at
        // the second, after which it becomes 3. Items at 0 or 3 are deselected and items at 1 or 2
        // are selected. For example, with items A to E, anchor B and a shift-click on D, B, C and
        // D end up selected.
        foreach(OtpTokenInfo token in tokens.Items) {
          if(token == shiftClicked || token == anchor)
            range++;
          if(range == 0 || range == 3) {
            if(tokens.SelectedItems.Contains(token))
              tokens.SelectedItems.Remove(token);
          }
          if(range == 1 || range == 2) {
            if(!tokens.SelectedItems.Contains(token))
              tokens.SelectedItems.Add(token);
          }
          if(range == 2)
            range = 3;
        }
      }
    }
  }

  /// <summary>
  /// Binding wrapper for a Token. Each display value is cached on first read, and the renaming and
  /// focus state for the item template is kept here.
  /// </summary>
  public class OtpTokenInfo : INotifyPropertyChanged {
    BioFrame _vtapi;
    Token _token;
    String _name;
    bool _isRenaming, _isFocused;
    String _description;
    String _userId;
    String _serialNr;
    String _expirationDate;
    ImageSource _icon;
    int _maxTitleHeight;

    public Token Token { get { return _token; } }
    public String Title {
      // The token's name is read once and cached. Later changes reach it only through the setter.
      get {
        if(_name == null)
          _name = _token.Name;
        return _name;
      }
      set {
        if(value != _name) {
          // The token is written before the cache, so a failing write leaves the old title and
          // raises no notification.
          _token.Name = value;
          _name = value;
          OnPropertyChanged("Title");
        }
      }
    }
    public ImageSource Icon {
      get {
        if(_icon == null)
          _icon = Imaging.CreateBitmapSourceFromHIcon(_token.Icon48, System.Windows.Int32Rect.Empty, null);
        return _icon;
      }
    }
    public bool IsRenaming {
      get { return _isRenaming; }
      set {
        _isRenaming = value;
        OnPropertyChanged("IsRenaming");
        OnPropertyChanged("MaxTitleLines");
      }
    }
    public bool IsFocused {
      get { return _isFocused; }
      set {
        _isFocused = value;
        OnPropertyChanged("IsFocused");
        OnPropertyChanged("MaxTitleLines");
        // Losing focus while renaming cancels the rename through the IsRenaming setter, which
        // raises its own notifications.
        if(!_isFocused && _isRenaming)
          IsRenaming = false;
      }
    }
    public int MaxTitleLines {
      // Gives 3 lines while the item is focused or renaming and 2 otherwise. Both setters raise
      // its change notification.
      get { return IsFocused || IsRenaming ? 3 : 2; }
    }
    public int MaxTitleHeight {
      get { return _maxTitleHeight; }
      set {
        _maxTitleHeight = value;
        OnPropertyChanged("MaxTitleHeight");
      }
    }
    public string Description {
      get {
        if(_description == null)
          _description = _token.OtpModule.Description;
        return _description;
      }
    }
    public string UserId {
      get {
        if(_userId == null)
          _userId = _token.GetDetail("UserId").mPropertyValue;
        return _userId;
      }
    }
    public string SerialNr {
      get {
        if(_serialNr == null)
          _serialNr = _token.GetDetail("SerialNumber").mPropertyValue;
        return _serialNr;
      }
    }
    public string ExpirationDate {
      get {
        if(_expirationDate == null)
          _expirationDate = _token.GetDetail("ExpirationDate").mPropertyValue;
        // Only the raw detail string is cached; the formatting is redone on every read. Three
        // parts are read as month, day and year. Any other number of parts returns the raw text,
        // and a part that is not numeric makes Int32.Parse throw.
        String[] parts = _expirationDate.Split(new char[]{'/', ' '});
        if(parts.Length != 3)
          return _expirationDate;
        return new DateTime(Int32.Parse(parts[2]), Int32.Parse(parts[0]), Int32.Parse(parts[1])).ToLongDateString();
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged(String name) {
      PropertyChangedEventHandler ev = PropertyChanged;
      if(ev != null)
        ev(this, new PropertyChangedEventArgs(name));
    }

    public OtpTokenInfo(BioFrame vtapi, Token token) {
      _vtapi = vtapi;
      _token = token;
      _isRenaming = false;
      _isFocused = false;
      _maxTitleHeight = 36;
    }
  }

  /// <summary>
  /// Gives the token collection its own type, which the OtpDlg constructor relies on when reading
  /// ItemsSource.
  /// </summary>
  public class OtpTokenData : ObservableCollection<OtpTokenInfo> {
  }

  public partial class OtpImportDlg : Window {
    BioFrame _vtapi;
    OtpModuleInfo _module;
    User _user;
    /// <summary>
    /// Filled by the background import and read back by the owner through ImportedToken.
    /// </summary>
    Token _token;

    public bool IsRsa {
      get { return _module.Type == LandeLix.Otp.ModuleType.OTP_MOD_RSA_SECURID_CR; }
    }
    public bool IsOath {
      get { return _module.Type == LandeLix.Otp.ModuleType.OTP_MOD_OATH_TOTP_CR; }
    }
    /// <summary>
    /// A name is always required, and whitespace-only text counts as empty. RSA file mode also
    /// needs a file name, RSA web mode needs a URL and a code, and OATH needs a secret and a
    /// sequence. Any other module type needs only the name.
    /// </summary>
    public bool IsReadyForImport {
      get {
        if(tokenName.Text.Trim().Length == 0)
          return false;
        if(IsRsa) {
          if(!step_rsa_select_web.IsChecked.Value) {
            if(step_rsa_file_filename.Text.Trim().Length == 0)
              return false;
          } else if(step_rsa_web_serverurl.Text.Trim().Length == 0 || step_rsa_web_code.Password.Trim().Length == 0)
            return false;
        } else if(IsOath) {
          if(step_oath_secret.Text.Trim().Length == 0 || step_oath_sequence.Text.Trim().Length == 0)
            return false;
        }
        return true;
      }
    }
    public bool IsCtkipEnabled {
      // CTKIP is enabled only when the NoCtkip policy is explicitly 0; its default of 1 disables
      // it.
      get { return App.GetPolicy<int>("NoCtkip", 1) == 0; }
    }
    public String ImportDescription { get { return _module.ImportDescription; } }
    public String VendorLogo { get { return _module.VendorLogo; } }
    public Token ImportedToken { get { return _token; } }

    public OtpImportDlg(BioFrame vtapi, OtpModuleInfo module, User user) {
      _vtapi = vtapi;
      _module = module;
      _user = user;
      _token = null;
      InitializeComponent();
      tokenName.Focus();
    }

    private void OnImport(object sender, RoutedEventArgs e) {
      try {
        ArrayList info = new ArrayList();
        if(IsRsa) {
          bool isWeb = step_rsa_select_web.IsChecked.Value;
          // Each entry pairs an OtpImportInfo key with a value, which is a uint, a string or a
          // byte array.
          info.Add(new OtpImportData((uint)VtapiClr.OtpImportInfo.FILE_OR_WEB,
              ((uint)(isWeb ?
                  VtapiClr.OtpImportSource.RSA_IMPORT_FROM_WEB :
                  VtapiClr.OtpImportSource.RSA_IMPORT_FROM_FILE))));

          info.Add(new OtpImportData((uint)VtapiClr.OtpImportInfo.RSA_FILENAME_OR_WEBSITE,
              (isWeb ? step_rsa_web_serverurl : step_rsa_file_filename).Text));

          string password = (isWeb ? step_rsa_web_code : step_rsa_file_password).Password;
          info.Add(new OtpImportData((uint)VtapiClr.OtpImportInfo.RSA_PASSWORD_OR_ACTCODE, password));
          // Sets the delete flag to 1 unless the DoNotDeleteSdtid policy is 1.
          info.Add(new OtpImportData((uint)VtapiClr.OtpImportInfo.DELETE_SDTID_AFTER_IMPORT,
              (uint)(App.GetPolicy<int>("DoNotDeleteSdtid", 0) == 1 ? 0 : 1)));
        } else if(IsOath) {
          info.Add(new OtpImportData((uint)VtapiClr.OtpImportInfo.OATH_SECRET_OR_FILENAME, step_oath_secret.Text));
          // Parse throws on empty, non-numeric or overflowing text, and the outer catch reports
          // it. BitConverter uses the platform byte order, so on little-endian machines 1 becomes
          // 01 followed by seven 00 bytes.
          ulong counter = UInt64.Parse(step_oath_sequence.Text);
          byte[] counterBytes = System.BitConverter.GetBytes(counter);
          info.Add(new OtpImportData((uint)VtapiClr.OtpImportInfo.OATH_COUNTER_OR_TIMESTEP, counterBytes));
        }

        // The name is copied here so the work delegate does not read the TextBox.
        String name = tokenName.Text;
        Control failedControl = null;
        WaitWindow wait = new WaitWindow();
        wait.Owner = this;
        // The first delegate runs the import and the second handles completion. The lines after
        // Wait read _token and failedControl as soon as it returns.
        wait.Wait((object sender2, System.ComponentModel.DoWorkEventArgs e2) => {
          _token = _user.OtpImportToken(_module.Module, name, info);
        }, (object sender2, System.ComponentModel.RunWorkerCompletedEventArgs e2) => {
          if(e2.Error != null) {
            Exception err = e2.Error;
            App.ShowError(this, err);
            // Walks the inner-exception chain until an ERRCODE maps to a field, and the first
            // match wins. The value is unboxed as a uint.
            while(err != null && failedControl == null) {
              if(err.Data.Contains("ERRCODE")) {
                uint code = (uint)err.Data["ERRCODE"];
                if(code == (uint)vtapiDefs.ERR_TOKEN_SN_NOT_UNIQUE)
                  failedControl = tokenName;
                else if(code == (uint)vtapiDefs.ERR_READ_FILE)
                  failedControl = step_rsa_file_filename;
                else if(code == (uint)vtapiDefs.ERR_OTP_INCORRECT_PASSWORD)
                  failedControl = step_rsa_file_password;
                else if(code == (uint)vtapiDefs.ERR_OTP_SDTID_PARSE_FAILED)
                  failedControl = step_rsa_file_filename;
              }
              err = err.InnerException;
            }
          }
        }, null);
        // On success the dialog closes. Otherwise it stays open and focus moves to the field
        // blamed by the error code, if there is one.
        if(_token != null)
          Close();
        if(failedControl != null)
          failedControl.Focus();
      } catch(Exception err) {
        App.ShowError(this, err);
      }
    }

    private void OnActivated(object sender, EventArgs e) {
      // Fixes the web step's width to the file step's actual width, so switching between them does
      // not resize the dialog.
      steps_rsa_web.MaxWidth = steps_rsa_web.MinWidth = steps_rsa_file.ActualWidth;
    }

    private void OnPreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e) {
      base.OnPreviewTextInput(e);
      // Rejects the whole input if any character in it is not a digit.
      foreach(Char ch in e.Text)
        if(!Char.IsDigit(ch))
          e.Handled = true;
    }

    private void OnBrowse(object sender, RoutedEventArgs e) {
      try {
        Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
        // Accepts only existing files, using the filter text from the resources.
        dlg.CheckFileExists = true;
        dlg.Filter = App.GetString("FilterSdtid");
        dlg.DefaultExt = ".sdtid";
        dlg.ValidateNames = true;
        if(dlg.ShowDialog(this) == true)
            step_rsa_file_filename.Text = dlg.FileName;
      } catch(Exception err) {
        App.ShowError(this, err);
      }
    }

    private void OnGenerate(object sender, RoutedEventArgs e) {
      try {
        OathHelper h = new OathHelper();
        // Puts the generated seed into the secret box behind the literal BASE64: prefix, and that
        // text is imported as the secret unchanged.
        step_oath_secret.Text = "BASE64:" + h.GenerateSeed();
      } catch(Exception err) {
        App.ShowError(this, err);
      }
    }
  }
}
