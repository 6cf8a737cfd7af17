/*
 * Tests enrollment, verification, deletion, pre-boot slots, calibration and generated passwords
 * against the shared service. Swipes are queued with Sensor.Present, usually before the call that
 * takes them, and GUI callbacks go into an EventLog so tests can check codes and progress data or
 * wait for an event. Blocking calls run on tasks, and the test thread coordinates with them
 * through reset events, a Volatile flag and timeouts of up to 5 s.
 */
using System;
using System.Collections;
using System.Threading;
using NativeInfra;
using Xunit;
using CallbackType = VtapiClr.CallbackType;
using CallbackDataType = VtapiClr.CallbackDataType;

namespace LandeLix.Tests
{
    public class UserTests : ServiceTest
    {
        [Fact]
        public void EnrollUserThenFingerWithProgress()
        {
            VtapiClr.User user = Vtapi.EnrollUser();
            // EnrollUser alone creates a user without fingers, so isUserEnrolled stays false until
            // a finger is added.
            Assert.False(Vtapi.isUserEnrolled);
            Assert.False(Vtapi.LandeLixBioFrame.CurrentUser.HasTemplateOnDevice);
            EventLog log = new EventLog();
            user.OnGuiEvent += d => log.Add(d, CallbackDataType.BIO_API_ProgressBarPercent);
            // Three of the five swipes match; the test expects two PassPoor events and progress in
            // three steps of a third each: 33, 66, 100.
            Sensor.Present(Swipe(1, 2));
            Sensor.Present(Swipe());
            Sensor.Present(Swipe(9));
            Sensor.Present(Swipe(1, 2));
            Sensor.Present(Swipe(1, 2));
            user.AddFinger(4);

            Assert.Equal(new ArrayList { 4 }, user.ListFingers());
            Assert.True(Vtapi.isUserEnrolled);
            Assert.True(Vtapi.isAnyUserEnrolled);
            Assert.True(Vtapi.LandeLixBioFrame.CurrentUser.HasTemplateOnDevice);
            Assert.Equal((uint)CallbackType.BIO_API_OperationStarted, log.Codes[0]);
            Assert.Equal(2, log.Codes.FindAll(c => c == (uint)CallbackType.PassPoor).Count);
            // Events with no progress data give null, so only the non-null values are compared.
            Assert.Equal(new object[] { 33, 66, 100 }, log.Data.FindAll(d => d != null));

            // Enrolling an index that is already in use fails with FingerExists.
            Exception refused = Assert.ThrowsAny<Exception>(() => user.AddFinger(4));
            Assert.Equal(Errors.FingerExists, ErrorCode(refused));
        }

        [Fact]
        public void SwipeOfAnEnrolledFingerIsRejected()
        {
            VtapiClr.User user = EnrollFinger(1, Swipe(5));
            EventLog log = new EventLog();
            user.OnGuiEvent += d => log.Add(d, CallbackDataType.BIO_API_ProgressBarPercent);
            // The 5 swipe matches finger 1 and raises CaptureFingerExists without ending
            // enrollment; the 6 swipes then complete finger 2.
            foreach (byte b in new byte[] { 5, 6, 6, 6 })
                Sensor.Present(Swipe(b));
            user.AddFinger(2);
            Assert.Contains((uint)CallbackType.BIO_API_CaptureFingerExists, log.Codes);
            Assert.Equal(new ArrayList { 1, 2 }, user.ListFingers());
        }

        [Fact]
        public void CaptureCancelledThroughSetCancelRequest()
        {
            // As Enrollment does when its dialog closes mid-capture: the next event cancels.
            VtapiClr.User user = Vtapi.EnrollUser();
            bool closing = false;
            // Volatile read of the flag set by the test thread; once it is set, the next GUI event
            // requests cancellation.
            user.OnGuiEvent += d => { if (Volatile.Read(ref closing)) d.SetCancelRequest(); };
            // AddFinger blocks while waiting for swipes, so it runs on a task; the 200 ms Wait
            // confirms it has not finished.
            System.Threading.Tasks.Task enroll = System.Threading.Tasks.Task.Run(() => user.AddFinger(0));
            Assert.False(enroll.Wait(200));
            Volatile.Write(ref closing, true);
            // GetResult rethrows the task's original exception, not an AggregateException, so
            // ErrorCode can read it.
            Exception ex = Assert.ThrowsAny<Exception>(() => enroll.GetAwaiter().GetResult());
            Assert.Equal(Errors.Cancelled, ErrorCode(ex));
            Assert.Empty(user.ListFingers());
        }

        [Fact]
        public void EnrollFailsWithoutSensor()
        {
            VtapiClr.User user = Vtapi.EnrollUser();
            // The device is removed after EnrollUser, so the NoDevice failure comes from
            // AddFinger.
            Service.Instance.Device = null;
            Assert.Equal(Errors.NoDevice, ErrorCode(Assert.ThrowsAny<Exception>(() => user.AddFinger(0))));
        }

        [Fact]
        public void VerifyByPassword()
        {
            // With no user yet, VerifyUser fails with UserNotFound rather than WrongPassword.
            Assert.Equal(Errors.UserNotFound, ErrorCode(Assert.ThrowsAny<Exception>(() => Vtapi.VerifyUser("secret"))));
            Vtapi.EnrollUser().SetWindowsPassword("secret");
            Assert.Equal("secret", Vtapi.VerifyUser("secret").GetWindowsPassword());
            Assert.Equal(Errors.WrongPassword, ErrorCode(Assert.ThrowsAny<Exception>(() => Vtapi.VerifyUser("wrong"))));
        }

        [Fact]
        public void VerifyByFingerprintThroughWaitForUser()
        {
            EnrollFinger(3, Swipe(7, 7)).SetWindowsPassword("pw");
            VtapiClr.WaitForUser wait = new VtapiClr.WaitForUser();
            EventLog log = new EventLog();
            VtapiClr.User verified = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Data is read as PropertyModuleId, so a UserNotRecognised event carries the device's
            // ModuleId.
            VtapiClr.GuiEventDelegate gui = d => log.Add(d, CallbackDataType.PropertyModuleId);
            VtapiClr.UserReadyDelegate ready = u => { verified = u; done.Set(); };
            wait.OnGuiEvent += gui;
            wait.OnUserVerified += ready;
            try
            {
                Sensor.Present(Swipe(8));
                // Waits until the non-matching swipe is rejected, then checks that no verification
                // fires within 100 ms.
                log.WaitFor(CallbackType.UserNotRecognised);
                Assert.Equal((int)Service.Instance.Device.ModuleId, log.Data[log.Codes.IndexOf((uint)CallbackType.UserNotRecognised)]);
                Assert.False(done.WaitOne(100));

                Sensor.Present(Swipe(7, 7));
                Assert.True(done.WaitOne(5000));
                Assert.Equal("pw", verified.GetWindowsPassword());
            }
            finally
            {
                // Unsubscribing in finally removes the handlers even when an assertion fails.
                wait.OnUserVerified -= ready;
                wait.OnGuiEvent -= gui;
            }
        }

        [Fact]
        public void RevealVerifiesOneSwipe()
        {
            EnrollFinger(0, Swipe(3)).SetWindowsPassword("pw");
            Sensor.Present(Swipe(3));
            // A null password makes VerifyUser take one swipe: a match returns the user, a
            // non-match fails with NotRecognised.
            Assert.Equal("pw", Vtapi.VerifyUser(null).GetWindowsPassword());
            Sensor.Present(Swipe(4));
            Assert.Equal(Errors.NotRecognised, ErrorCode(Assert.ThrowsAny<Exception>(() => Vtapi.VerifyUser(null))));
        }

        [Fact]
        public void RevealKeepsWaitForUserVerifying()
        {
            EnrollFinger(0, Swipe(3)).SetWindowsPassword("pw");
            VtapiClr.WaitForUser wait = new VtapiClr.WaitForUser();
            ManualResetEvent done = new ManualResetEvent(false);
            AutoResetEvent taken = new AutoResetEvent(false);
            VtapiClr.UserReadyDelegate ready = u => done.Set();
            // Signals each UserNotRecognised so the loop presents the next swipe only after the
            // previous one is taken.
            wait.OnGuiEvent += d => { if (d.mdwMessage == (uint)CallbackType.UserNotRecognised) taken.Set(); };
            wait.OnUserVerified += ready;
            try
            {
                // The verify thread may take a swipe before VerifyUser listens, so non-matching
                // swipes go in one at a time, each taken before the next, until VerifyUser ends.
                System.Threading.Tasks.Task<VtapiClr.User> verify = System.Threading.Tasks.Task.Run(() => Vtapi.VerifyUser(null));
                do
                {
                    Sensor.Present(Swipe(4));
                    Assert.True(taken.WaitOne(5000));
                }
                while (!SpinWait.SpinUntil(() => verify.IsCompleted, 200));
                // VerifyUser(null) ends with NotRecognised; the matching swipe after it must still
                // reach the WaitForUser.
                Assert.Equal(Errors.NotRecognised, ErrorCode(Assert.ThrowsAny<Exception>(() => verify.GetAwaiter().GetResult())));
                Sensor.Present(Swipe(3));
                Assert.True(done.WaitOne(5000));
            }
            finally
            {
                wait.OnUserVerified -= ready;
            }
        }

        [Fact]
        public void DeleteFingerUserAndAllUsers()
        {
            VtapiClr.User user = EnrollFinger(2, Swipe(2));
            // Enrolls finger 6 the same way EnrollFinger does, so finger 2 can then be deleted
            // while another finger remains.
            for (int i = 0; i < Sensor.EnrollSwipes; i++)
                Sensor.Present(Swipe(6));
            user.AddFinger(6);
            user.DeleteFinger(2);
            Assert.Equal(new ArrayList { 6 }, user.ListFingers());
            // Deleting an index that is no longer enrolled fails with InvalidParameter.
            Assert.Equal(Errors.InvalidParameter, ErrorCode(Assert.ThrowsAny<Exception>(() => user.DeleteFinger(2))));

            user.DeleteUser();
            Assert.False(Vtapi.isUserEnrolled);

            EnrollFinger(1, Swipe(1));
            // With another user present, DeleteCurrentUser removes only the current user, so
            // isAnyUserEnrolled stays true until DeleteAllUsers.
            Service.Instance.CreateUser("other", "DOMAIN").Fingers[0] = Swipe(9);
            Vtapi.DeleteCurrentUser();
            Assert.False(Vtapi.isUserEnrolled);
            Assert.True(Vtapi.isAnyUserEnrolled);
            Assert.True(Vtapi.DeleteAllUsers(true));
            Assert.False(Vtapi.isAnyUserEnrolled);
        }

        [Fact]
        public void PreBootFingersUseTheDeviceSlots()
        {
            // Two pre-boot slots: when both are used freeTbxSlots is 0, and deleting one brings it
            // back to 1.
            Service.Instance.Device.PreBootCapacity = 2;
            VtapiClr.User user = EnrollFinger(0, Swipe(10));
            for (int i = 0; i < Sensor.EnrollSwipes; i++)
                Sensor.Present(Swipe(11));
            user.AddFinger(1);
            // Finger 5 is not enrolled for this user, so it cannot become a pre-boot finger.
            Assert.Equal(Errors.InvalidParameter, ErrorCode(Assert.ThrowsAny<Exception>(() => user.AddPBAFinger(5))));

            user.AddPBAFinger(0);
            user.AddPBAFinger(1);
            Assert.Equal(new ArrayList { 0, 1 }, user.ListPBAFingers());
            Assert.Equal(0u, Vtapi.freeTbxSlots);
            user.DeletePBAFinger(0);
            Assert.Equal(1u, Vtapi.freeTbxSlots);

            Service.Instance.CreateUser("other", "DOMAIN").Fingers[3] = Swipe(12);
            // The other user takes the freed slot, leaving no slot for the current user.
            Service.Instance.AddPreBootFinger(Service.Instance.FindUser("other", "DOMAIN"), 3);
            Assert.Equal(Errors.NoFreeSlots, ErrorCode(Assert.ThrowsAny<Exception>(() => user.AddPBAFinger(0))));

            // The current user's pre-boot finger 1 is listed first, then the other user's finger
            // 3.
            ArrayList list = Vtapi.ListDeviceFingerprints();
            Assert.Equal(2, list.Count);
            VtapiClr.DeviceFingerprint other = (VtapiClr.DeviceFingerprint)list[1];
            Assert.True(other.mbPowerOn && other.mbApp);
            Assert.Equal(("other", "DOMAIN", 3u), (other.mUserName, other.mDomain, other.mFingerIndex));

            // Deletes entry 0 of the device list, the current user's remaining pre-boot finger.
            Vtapi.DeleteDeviceFingerprints(new ArrayList { 0 }, true);
            Assert.Empty(user.ListPBAFingers());
            Assert.Single(Vtapi.ListDeviceFingerprints());
        }

        [Fact]
        public void CalibrateTheSensor()
        {
            // The default device allows calibration, and Calibrate(0) sets its mode to 0.
            Assert.True(Vtapi.isCalibPossible);
            Vtapi.Calibrate(0);
            Assert.Equal(0, Service.Instance.Device.CalibrationMode);

            // With Functionality 0, calibration is reported as unavailable and Calibrate fails
            // with NotSupported.
            Service.Instance.Device.Functionality = 0;
            Assert.False(Vtapi.isCalibPossible);
            Assert.Equal(Errors.NotSupported, ErrorCode(Assert.ThrowsAny<Exception>(() => Vtapi.Calibrate(1))));
        }

        [Fact]
        public void GeneratedPasswordNamesAreNumbered()
        {
            // The User from EnrollUser stores the passwords; OpenUser later reads the same stored
            // entries.
            User user = BioFrame.GetBioFrame().CurrentUser.EnrollUser();
            user.AddGeneratedPassword(new GenPwd.GeneratedPassword("Mail", "a", DateTime.Now, ""));
            user.AddGeneratedPassword(new GenPwd.GeneratedPassword("Mail [2]", "b", DateTime.Now, "site"));
            // "Mail" and "Mail [2]" are already used, so the next free name is "Mail [3]"; an
            // unused name comes back unchanged.
            Assert.Equal("Mail [3]", BioFrame.GetBioFrame().CurrentUser.OpenUser().GetValidGeneratedPasswordName("Mail"));
            Assert.Equal("Web", user.GetValidGeneratedPasswordName("Web"));
            // The second password was given a non-empty site, so HasWebSite is true.
            Assert.True(user.GeneratedPasswords[1].HasWebSite);
        }
    }
}
