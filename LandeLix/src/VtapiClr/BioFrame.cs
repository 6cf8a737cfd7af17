/*
 * Adapts the LandeLix BioFrame singleton to the VtapiClr interface. Most members forward to it,
 * and those about the current user go through CurrentUser, opening that user's record first.
 * VerifyUser turns the asynchronous verification events into a blocking call: it waits on an event
 * that its GUI and verified handlers set.
 */
using System;
using System.Collections;
using System.Threading;
using LandeLix.Otp;
using NativeInfra;

namespace VtapiClr
{
    /// <summary>The program's view of the service, over the LandeLix BioFrame singleton.</summary>
    public class BioFrame : IDisposable
    {
        public BioFrame()
        {
            LandeLixBioFrame = LandeLix.BioFrame.GetBioFrame();
        }

        public LandeLix.BioFrame LandeLixBioFrame;

        /// <summary>The current user has a record with at least one finger.</summary>
        public bool isUserEnrolled
        {
            get
            {
                LandeLix.User user = LandeLixBioFrame.CurrentUser.OpenUser();
                // A missing record and a record without fingers both count as not enrolled.
                return user != null && user.Fingers.Count > 0;
            }
        }

        public bool isAnyUserEnrolled
        {
            get { return LandeLixBioFrame.IsAnyUserEnrolled; }
        }

        public bool isAreaSensor
        {
            get { return LandeLixBioFrame.IsAreaSensor; }
        }

        public bool isTBXEnabled
        {
            get { return LandeLixBioFrame.IsTBXEnabled; }
        }

        public bool isCalibPossible
        {
            get { return LandeLixBioFrame.IsCalibrationPossible; }
        }

        /// <summary>The sensor's usage; 0 is a sensor of the service's own, with a pre-boot store.</summary>
        public int deviceBio
        {
            get
            {
                LandeLix.DeviceInfo device = LandeLixBioFrame.CurrentDevice;
                // Without a current device, both device properties report 0.
                return device == null ? 0 : (int)device.Usage;
            }
        }

        public uint freeTbxSlots
        {
            get
            {
                LandeLix.DeviceInfo device = LandeLixBioFrame.CurrentDevice;
                return device == null ? 0 : device.FreeSlotsCount;
            }
        }

        public void DeleteCurrentUser()
        {
            LandeLix.User user = LandeLixBioFrame.CurrentUser.OpenUser();
            // Without a record there is nothing to delete, and nothing is thrown.
            if (user != null)
                user.Delete();
        }

        public bool DeleteAllUsers(bool includeDevice)
        {
            return LandeLixBioFrame.DeleteAllUsers();
        }

        /// <summary>
        /// Checks the password against the stored Windows password; with null, one fingerprint
        /// swipe is verified instead. Throws on failure. A verification already running, such as
        /// WaitForUser's, checks the swipe and goes on afterwards.
        /// </summary>
        public User VerifyUser(string password)
        {
            LandeLix.UserId userId = LandeLixBioFrame.CurrentUser;
            LandeLix.User user = userId.OpenUser();
            if (user == null)
                throw new InfraException(Errors.UserNotFound, "The user is not enrolled.");
            if (password != null)
            {
                // With a password no swipe is taken; a wrong password throws WrongPassword from
                // VerifyWindowsPassword.
                user.VerifyWindowsPassword(password);
                return new User(user);
            }

            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The first outcome wins: the not-recognised event and the verified callback each set
            // error only while it is still null, and either of them sets done.
            LandeLix.GuiEventDelegate gui = delegate(LandeLix.Event evnt)
            {
                if (evnt.Message == (uint)CallbackType.UserNotRecognised && error == null)
                {
                    error = new InfraException(Errors.NotRecognised, "The fingerprint was not recognised.");
                    done.Set();
                }
            };
            LandeLix.UserReadyDelegate verified = delegate(LandeLix.User pUser, Exception ex)
            {
                if (error == null)
                {
                    user = pUser;
                    error = ex;
                }
                done.Set();
            };
            // This is read before subscribing, so a verification that was already running is
            // neither started nor stopped here, only listened to.
            bool running = userId.IsVerifying;
            // Handlers are attached before VerifyStart, so no outcome is raised before they are in
            // place.
            userId.OnGuiEvent += gui;
            userId.OnUserVerified += verified;
            try
            {
                if (!running)
                    userId.VerifyStart();
                // Waits with no timeout until one of the handlers sets done.
                done.WaitOne();
            }
            finally
            {
                // Only a verification that this call started is stopped, and both handlers are
                // always detached, also when the wait throws.
                if (!running)
                    userId.VerifyStop();
                userId.OnUserVerified -= verified;
                userId.OnGuiEvent -= gui;
            }
            // For example, a matching swipe raises verified with the user and a null exception, so
            // the user is wrapped and returned. A not-recognised swipe leaves error set, and it is
            // thrown.
            if (error != null)
                throw error;
            return new User(user);
        }

        /// <summary>Creates the current user's record.</summary>
        public User EnrollUser()
        {
            return new User(LandeLixBioFrame.CurrentUser.EnrollUser());
        }

        public void ShowLicense(bool show)
        {
            LandeLixBioFrame.SetValue("ShowLicense", show ? 1u : 0u);
        }

        public ICollection OtpListModules()
        {
            // Every module type and every storage type is accepted.
            return LandeLixBioFrame.ListOtpModules(new ModuleFilter(ModuleType.OTP_MOD_ALL, ModuleStorageType.OTP_STORAGE_ALL, true, true));
        }

        public void ImportUser(byte[] data, string password, bool replace)
        {
            // The imported object is disposed at once; only the import's effect on the service is
            // kept.
            LandeLixBioFrame.ImportUser(data, password).Dispose();
        }

        public byte[] ExportAll(string password, bool users, bool settings, bool device)
        {
            return LandeLixBioFrame.ExportAll(password);
        }

        public bool ImportAll(byte[] data, string password, bool users, bool settings, bool device, bool merge, bool keep)
        {
            LandeLixBioFrame.ImportAll(data, password);
            return true;
        }

        public ArrayList ListDeviceFingerprints()
        {
            return new ArrayList(LandeLixBioFrame.ListDeviceFingerprints().ConvertAll(f => new DeviceFingerprint(f)));
        }

        public void DeleteDeviceFingerprints(ArrayList indexes, bool wait)
        {
            // Each item becomes an int through Convert.ToInt32, and a null item becomes 0. The
            // Select is lazy, so conversion happens, and may throw, while the callee enumerates
            // it.
            LandeLixBioFrame.DeleteDeviceFingerprints(System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<object>(indexes), Convert.ToInt32));
        }

        public void Calibrate(int mode)
        {
            LandeLixBioFrame.Calibrate(mode);
        }

        /// <summary>The LandeLix BioFrame is the process's singleton; it is not disposed here.</summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
