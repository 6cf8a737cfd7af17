/*
 * Checks what the BioFrame singleton reports against state set directly on Service.Instance, after
 * ServiceTest has reset the users and device. Native lifetime tests compare
 * NativeMethods.LiveObjects before and after, so the difference shows how many native objects a
 * handle or setting still holds. The tutorial test subscribes to GUI events, presents two swipes
 * and waits on a countdown before stopping the tutorial and checking the codes it saw.
 */
using System;
using NativeInfra;
using Xunit;

namespace LandeLix.Tests
{
    public class LibraryTests : ServiceTest
    {
        [Fact]
        public void GetBioFrameGivesOneInstance()
        {
            // Assert.Same checks reference identity: both lookups and the client's
            // LandeLixBioFrame must be one object.
            Assert.Same(BioFrame.GetBioFrame(), BioFrame.GetBioFrame());
            Assert.Same(BioFrame.GetBioFrame(), Vtapi.LandeLixBioFrame);
        }

        [Fact]
        public void FlagsComeFromTheServiceAndAreCached()
        {
            BioFrame bioFrame = BioFrame.GetBioFrame();
            // Set before the setters below, so the refresh they trigger caches PoaPossible as
            // false.
            Service.Instance.PoaPossible = false;
            bioFrame.SetTbx(true, true);
            bioFrame.SetLedEnabled(true);
            Assert.True(bioFrame.IsTBXEnabled && bioFrame.IsPOAEnabled && bioFrame.IsLEDEnabled);
            Assert.False(bioFrame.IsPoaPossible);

            // Read within 5 s of the refresh, the cached values still stand.
            Service.Instance.TbxEnabled = false;
            Service.Instance.PoaPossible = true;
            Assert.True(bioFrame.IsTBXEnabled);
            Assert.False(bioFrame.IsPoaPossible);

            // Calling the setters again refreshes the cache, so IsPoaPossible now shows the true
            // set above.
            bioFrame.SetTbx(false, false);
            bioFrame.SetLedEnabled(false);
            Assert.False(bioFrame.IsTBXEnabled || bioFrame.IsPOAEnabled || bioFrame.IsLEDEnabled);
            Assert.True(bioFrame.IsPoaPossible);
        }

        /// <summary>
        /// Types 0, 3 and 101 count as area sensors, 1 and 100 do not; the BioFrame and the client
        /// view must agree.
        /// </summary>
        [Theory]
        [InlineData(0u, true)]
        [InlineData(3u, true)]
        [InlineData(101u, true)]
        [InlineData(1u, false)]
        [InlineData(100u, false)]
        public void IsAreaSensorFollowsTheDeviceType(uint type, bool area)
        {
            Service.Instance.Device.Type = type;
            Assert.Equal(area, BioFrame.GetBioFrame().IsAreaSensor);
            Assert.Equal(area, Vtapi.isAreaSensor);
        }

        [Fact]
        public void NoDeviceIsNoAreaSensor()
        {
            // With no device, CurrentDevice is null, IsAreaSensor is false instead of throwing,
            // and the client reports zero free slots.
            Service.Instance.Device = null;
            Assert.Null(BioFrame.GetBioFrame().CurrentDevice);
            Assert.False(BioFrame.GetBioFrame().IsAreaSensor);
            Assert.Equal(0u, Vtapi.freeTbxSlots);
        }

        [Fact]
        public void CurrentUserNamesTheCurrentUser()
        {
            UserId user = BioFrame.GetBioFrame().CurrentUser;
            Assert.Equal(Environment.UserName, user.UserName);
            Assert.Equal(Environment.UserDomainName, user.DomainName);
            // Looking up the same name and domain returns the cached CurrentUser object itself.
            Assert.Same(user, BioFrame.GetBioFrame().GetUserId(Environment.UserName, Environment.UserDomainName));
        }

        [Fact]
        public unsafe void ClonedHandleKeepsTheNativeObjectUntilBothAreReleased()
        {
            int before = NativeMethods.LiveObjects;
            RawBlock08* raw = NativeMethods.Create<RawBlock08>(new byte[] { 1 });
            FaceHandle handle = new FaceHandle(raw);
            // The pointer's own reference is dropped here, so only the handle and its clone keep
            // the object; the counts show it freed only after both are disposed.
            NativeMethods.ReleaseFace((BaseFace*)raw);
            FaceHandle clone = (FaceHandle)handle.Clone();

            handle.Dispose();
            // A disposed handle converts to null while the clone still yields the pointer.
            Assert.Null(handle.op_Implicit());
            Assert.NotNull(clone.op_Implicit());
            Assert.Equal(before + 1, NativeMethods.LiveObjects);

            clone.Dispose();
            Assert.Equal(before, NativeMethods.LiveObjects);
        }

        [Fact]
        public void SettingsElevateUntilDisposed()
        {
            int before = NativeMethods.LiveObjects;
            Settings settings = new Settings();
            // Elevating an HKLM location holds one native object until Dispose.
            settings.SetLocation("HKLM");
            settings.Elevate();
            Assert.Equal(before + 1, NativeMethods.LiveObjects);
            settings.Dispose();
            Assert.Equal(before, NativeMethods.LiveObjects);
        }

        [Fact]
        public void ModuleFilterNeedsATypeBitAndAStorageBit()
        {
            // A module matches only when both type and storage overlap: OTP_MOD_ALL includes RSA,
            // the TOTP type does not, and storage 0 matches nothing.
            Otp.ModuleFilter filter = new Otp.ModuleFilter(Otp.ModuleType.OTP_MOD_RSA_SECURID_CR, Otp.ModuleStorageType.OTP_STORAGE_ALL, true, true);
            Assert.True(filter.Matches(Otp.ModuleType.OTP_MOD_ALL, Otp.ModuleStorageType.OTP_STORAGE_SOFTWARE));
            Assert.False(filter.Matches(Otp.ModuleType.OTP_MOD_OATH_TOTP_CR, Otp.ModuleStorageType.OTP_STORAGE_SOFTWARE));
            Assert.False(filter.Matches(Otp.ModuleType.OTP_MOD_RSA_SECURID_CR, 0));
        }

        [Fact]
        public void TutorialReportsPassesUntilStopped()
        {
            BioFrame bioFrame = BioFrame.GetBioFrame();
            System.Collections.Generic.List<uint> codes = new System.Collections.Generic.List<uint>();
            // Counts down once for each PassGood or PassPoor; two swipes are presented, so Wait
            // succeeds once both are reported.
            System.Threading.CountdownEvent passes = new System.Threading.CountdownEvent(2);
            TutorGuiEventDelegate handler = (evnt, ex) =>
            {
                // The handler may run on another thread, so the list is locked against the reads
                // at the end.
                lock (codes)
                    codes.Add(evnt.Message);
                if (evnt.Message == GuiCode.PassGood || evnt.Message == GuiCode.PassPoor)
                    passes.Signal();
            };
            bioFrame.OnTutorGuiEvent += handler;
            bioFrame.TutorialStart();
            // The one-byte swipe is expected to report PassGood and the empty swipe PassPoor, in
            // that order.
            Sensor.Present(new byte[] { 1 });
            Sensor.Present(new byte[0]);
            Assert.True(passes.Wait(5000));
            bioFrame.TutorialStop();
            bioFrame.OnTutorGuiEvent -= handler;
            lock (codes)
            {
                // Other codes may come between the passes, so only the pass codes are filtered out
                // and compared in order.
                Assert.Equal(GuiCode.OperationStarted, codes[0]);
                Assert.Equal(new[] { GuiCode.PassGood, GuiCode.PassPoor }, codes.FindAll(c => c == GuiCode.PassGood || c == GuiCode.PassPoor));
            }
        }

        [Fact]
        public void SettingsValuesAreStoredByTheService()
        {
            BioFrame bioFrame = BioFrame.GetBioFrame();
            // GetValue returns the stored value, or the given default when the name has none.
            bioFrame.SetValue("UnitId", 2);
            Assert.Equal(2u, bioFrame.GetValue("UnitId", 0));
            Assert.Equal(7u, bioFrame.GetValue("NoSuchValue", 7));
        }
    }
}
