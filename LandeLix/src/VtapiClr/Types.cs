/*
 * Gives callers uint enums whose values are the service's error codes and OTP import parameter
 * ids, a holder pairing one such id with a value, a copy of one pre-boot fingerprint entry, and
 * system helpers. User.OtpImportToken turns a list of OtpImportData into the id-to-value map the
 * service reads. AssureElevated keeps its elevated settings object in a static field so that later
 * calls skip elevating again.
 */
using System;
using System.Diagnostics;
using NativeInfra;

namespace VtapiClr
{
    /// <summary>
    /// Each member takes its number from the matching NativeInfra.Errors code, so a caller can
    /// compare it with the code carried by a service exception.
    /// </summary>
    public enum vtapiDefs : uint
    {
        ERR_TOKEN_SN_NOT_UNIQUE = Errors.TokenSnNotUnique,
        ERR_READ_FILE = Errors.ReadFile,
        ERR_OTP_INCORRECT_PASSWORD = Errors.OtpIncorrectPassword,
        ERR_OTP_SDTID_PARSE_FAILED = Errors.OtpSdtidParseFailed
    }

    /// <summary>
    /// The ids a caller puts in OtpImportData.Id. Each takes its number from the constant the OTP
    /// modules look up.
    /// </summary>
    public enum OtpImportInfo : uint
    {
        FILE_OR_WEB = OtpModuleImpl.FileOrWeb,
        RSA_FILENAME_OR_WEBSITE = OtpModuleImpl.RsaFileNameOrWebSite,
        RSA_PASSWORD_OR_ACTCODE = OtpModuleImpl.RsaPasswordOrActCode,
        DELETE_SDTID_AFTER_IMPORT = OtpModuleImpl.DeleteSdtidAfterImport,
        OATH_SECRET_OR_FILENAME = OtpModuleImpl.OathSecretOrFileName,
        OATH_COUNTER_OR_TIMESTEP = OtpModuleImpl.OathCounterOrTimeStep
    }

    public enum OtpImportSource : uint
    {
        RSA_IMPORT_FROM_WEB = OtpModuleImpl.ImportFromWeb,
        RSA_IMPORT_FROM_FILE = OtpModuleImpl.ImportFromFile
    }

    /// <summary>One import parameter: its OtpImportInfo id and its value.</summary>
    public class OtpImportData
    {
        /// <summary>
        /// Which constructor is used fixes the boxed type stored in Value: a uint, a string or a
        /// byte array. The module reading the parameter sees that type.
        /// </summary>
        public OtpImportData(uint id, uint value)
        {
            Id = id;
            Value = value;
        }

        public OtpImportData(uint id, string value)
        {
            Id = id;
            Value = value;
        }

        public OtpImportData(uint id, byte[] value)
        {
            Id = id;
            Value = value;
        }

        public readonly uint Id;
        public readonly object Value;
    }

    public class DeviceFingerprint
    {
        /// <summary>
        /// Copies the five fields when constructed, so later changes to the LandeLix object do not
        /// show here.
        /// </summary>
        public DeviceFingerprint(LandeLix.DeviceFingerprint fingerprint)
        {
            mUserName = fingerprint.UserName;
            mDomain = fingerprint.Domain;
            mFingerIndex = fingerprint.FingerIndex;
            mbPowerOn = fingerprint.PowerOn;
            mbApp = fingerprint.App;
        }

        public string mUserName;
        public string mDomain;
        public uint mFingerIndex;
        public bool mbPowerOn;
        public bool mbApp;
    }

    public static class SystemTools
    {
        static LandeLix.Settings sElevation;

        /// <summary>
        /// True when the process runs with administrator (or root) rights, or has taken the
        /// service's elevated rights, which it keeps for the rest of the run.
        /// </summary>
        public static bool AssureElevated()
        {
            // An existing elevation counts as success, so only the first successful call creates
            // and elevates a Settings object.
            if (Environment.IsPrivilegedProcess || sElevation != null)
                return true;
            LandeLix.Settings settings = new LandeLix.Settings();
            try
            {
                settings.Elevate();
            }
            catch (Exception)
            {
                // On failure the object is disposed and sElevation stays null, so the next call
                // tries to elevate again.
                settings.Dispose();
                return false;
            }
            sElevation = settings;
            return true;
        }

        /// <summary>Restarts Windows; force closes the programs without asking.</summary>
        public static void Reboot(bool force)
        {
            // /r restarts, /f closes programs without asking, and /t 0 sets no delay. The call
            // returns once shutdown.exe is started, without waiting for it.
            Process.Start("shutdown.exe", force ? "/r /f /t 0" : "/r /t 0");
        }
    }
}
