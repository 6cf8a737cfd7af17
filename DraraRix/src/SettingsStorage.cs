using System;

namespace DraraRix
{
    /// <summary>
    /// A copy of the service's settings. The constructor reads them, Save writes them back, and
    /// Load copies another storage's values. Window1 keeps the master copy and SettingsDlg edits
    /// a second one.
    /// </summary>
    public class SettingsStorage
    {
        // Seconds, as the ActivityMonitor threshold is _inactivityTime * 1000.
        public int _inactivityTime;
        public int _lockoutDuration;
        public int _lockoutCount;
        public bool _isInactivity;
        public bool _isLockout;
        public bool _isSSOEnabled;
        public bool _isPBAEnabled;
        public bool _isPOAEnabled;
        public bool _isPOAPresent;
        public bool _isLEDEnabled;
        public bool _isLEDPresent;
        public bool _isPwdRecovery;
        public bool _isNonAdminLogon;
        public bool _isAllowedEnroll;
        public bool _isAllowedDelete;
        public bool _isAllowedImportExport;
        public bool _isAllowedTBXEnroll;
        public bool _isAntispoofingSecureLevel;
        public bool _isPBAAlwaysPresent;
        public bool _isPBAPossible;
        public bool _isPBAPresent;
        public bool _logonEnabled;
        public bool _isCssPresent;

        private VtapiClr.BioFrame _vtapi;
        private LandeLix.Settings _elevation;

        /// <summary>
        /// Named values the service does not hold yet read as the defaults given here. The
        /// present and possible flags are read only; Save does not write them.
        /// </summary>
        public SettingsStorage(VtapiClr.BioFrame vtapi)
        {
            _vtapi = vtapi;
            LandeLix.BioFrame bioFrame = vtapi.LandeLixBioFrame;

            _inactivityTime = (int)bioFrame.GetValue("InactivityTime", 60);
            _lockoutDuration = (int)bioFrame.GetValue("LockoutDuration", 60);
            _lockoutCount = (int)bioFrame.GetValue("LockoutCount", 5);
            _isInactivity = bioFrame.GetValue("Inactivity", 1) != 0;
            _isLockout = bioFrame.GetValue("Lockout", 0) != 0;
            _isSSOEnabled = bioFrame.GetValue("SSOEnabled", 0) != 0;
            _isLEDPresent = bioFrame.GetValue("LEDPresent", 0) != 0;
            _isPwdRecovery = bioFrame.GetValue("PwdRecovery", 1) != 0;
            _isNonAdminLogon = bioFrame.GetValue("NonAdminLogon", 0) != 0;
            _isAllowedEnroll = bioFrame.GetValue("AllowEnroll", 1) != 0;
            _isAllowedDelete = bioFrame.GetValue("AllowDelete", 1) != 0;
            _isAllowedImportExport = bioFrame.GetValue("AllowImportExport", 1) != 0;
            _isAllowedTBXEnroll = bioFrame.GetValue("AllowTBXEnroll", 1) != 0;
            _isAntispoofingSecureLevel = bioFrame.GetValue("AntispoofingSecureLevel", 0) != 0;
            _isPBAAlwaysPresent = bioFrame.GetValue("PBAAlwaysPresent", 0) != 0;
            _logonEnabled = bioFrame.GetValue("LogonEnabled", 0) != 0;

            _isPBAEnabled = bioFrame.IsTBXEnabled;
            _isPOAEnabled = bioFrame.IsPOAEnabled;
            _isPOAPresent = bioFrame.IsPoaPossible;
            _isLEDEnabled = bioFrame.IsLEDEnabled;
            _isPBAPresent = bioFrame.IsTBXPresent;
            _isPBAPossible = bioFrame.IsTBXAvailable;

            _isCssPresent = new CssApi().IsCSSPresent();
        }

        /// <summary>
        /// Takes the rights to write the settings. They are kept until a Save succeeds.
        /// </summary>
        public void Elevate()
        {
            if (_elevation == null)
            {
                _elevation = new LandeLix.Settings();
            }

            _elevation.Elevate();
        }

        /// <summary>
        /// Pushes PBAAlwaysPresent and the POA flag at once, and keeps the service's pre-boot flag,
        /// which Save writes. SettingsDlg calls it before OK, and again from Cancel with the master
        /// copy's values.
        /// </summary>
        public void UpdateTBX()
        {
            UpdateTBX(_vtapi.LandeLixBioFrame.IsTBXEnabled);
        }

        private void UpdateTBX(bool isPBAEnabled)
        {
            LandeLix.BioFrame bioFrame = _vtapi.LandeLixBioFrame;

            bioFrame.SetValue("PBAAlwaysPresent", _isPBAAlwaysPresent ? 1u : 0u);
            bioFrame.SetTbx(isPBAEnabled, _isPOAEnabled);
        }

        /// <summary>
        /// Writes every setting. A failure is shown and gives false, so SettingsDlg stays open.
        /// </summary>
        public bool Save()
        {
            try
            {
                LandeLix.BioFrame bioFrame = _vtapi.LandeLixBioFrame;

                bioFrame.SetValue("InactivityTime", (uint)_inactivityTime);
                bioFrame.SetValue("LockoutDuration", (uint)_lockoutDuration);
                bioFrame.SetValue("LockoutCount", (uint)_lockoutCount);
                bioFrame.SetValue("Inactivity", _isInactivity ? 1u : 0u);
                bioFrame.SetValue("Lockout", _isLockout ? 1u : 0u);
                bioFrame.SetValue("SSOEnabled", _isSSOEnabled ? 1u : 0u);
                bioFrame.SetValue("PwdRecovery", _isPwdRecovery ? 1u : 0u);
                bioFrame.SetValue("NonAdminLogon", _isNonAdminLogon ? 1u : 0u);
                bioFrame.SetValue("AllowEnroll", _isAllowedEnroll ? 1u : 0u);
                bioFrame.SetValue("AllowDelete", _isAllowedDelete ? 1u : 0u);
                bioFrame.SetValue("AllowImportExport", _isAllowedImportExport ? 1u : 0u);
                bioFrame.SetValue("AllowTBXEnroll", _isAllowedTBXEnroll ? 1u : 0u);
                bioFrame.SetValue("AntispoofingSecureLevel", _isAntispoofingSecureLevel ? 1u : 0u);
                bioFrame.SetValue("LogonEnabled", _logonEnabled ? 1u : 0u);
                bioFrame.SetLedEnabled(_isLEDEnabled);
                UpdateTBX(_isPBAEnabled);
            }
            catch (Exception ex)
            {
                App.ShowError(null, ex);
                return false;
            }

            if (_elevation != null)
            {
                _elevation.Dispose();
                _elevation = null;
            }

            return true;
        }

        /// <summary>
        /// Copies every field of settings into this storage.
        /// </summary>
        public void Load(SettingsStorage settings)
        {
            _inactivityTime = settings._inactivityTime;
            _lockoutDuration = settings._lockoutDuration;
            _lockoutCount = settings._lockoutCount;
            _isInactivity = settings._isInactivity;
            _isLockout = settings._isLockout;
            _isSSOEnabled = settings._isSSOEnabled;
            _isPBAEnabled = settings._isPBAEnabled;
            _isPOAEnabled = settings._isPOAEnabled;
            _isPOAPresent = settings._isPOAPresent;
            _isLEDEnabled = settings._isLEDEnabled;
            _isLEDPresent = settings._isLEDPresent;
            _isPwdRecovery = settings._isPwdRecovery;
            _isNonAdminLogon = settings._isNonAdminLogon;
            _isAllowedEnroll = settings._isAllowedEnroll;
            _isAllowedDelete = settings._isAllowedDelete;
            _isAllowedImportExport = settings._isAllowedImportExport;
            _isAllowedTBXEnroll = settings._isAllowedTBXEnroll;
            _isAntispoofingSecureLevel = settings._isAntispoofingSecureLevel;
            _isPBAAlwaysPresent = settings._isPBAAlwaysPresent;
            _isPBAPossible = settings._isPBAPossible;
            _isPBAPresent = settings._isPBAPresent;
            _logonEnabled = settings._logonEnabled;
            _isCssPresent = settings._isCssPresent;
        }
    }
}
