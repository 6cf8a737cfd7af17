/*
 * Wraps the native infrastructure's Service for the managed callers. It covers device data, named
 * values, users, the pre-boot, power-on and LED flags and OTP modules, and runs identification and
 * the tutorial on worker threads. Lists and flags are read and written under Service.Sync. Event
 * delegates and thread handles share lock(this), and the UserId cache uses its own lock.
 * StartThread, RunUntilStopped and StopThread form the worker life cycle, and DisposeManaged stops
 * both workers before the cached UserIds and the native pointer are released.
 */
using System;
using System.Collections.Generic;
using NativeInfra;

namespace LandeLix
{
    public partial class BioFrame
    {
        public DeviceInfo CurrentDevice
        {
            get
            {
                // A new DeviceInfo is built from the device's fields on every read; with no device
                // the result is null.
                SensorDevice device = this.Service.Device;
                if (device == null)
                {
                    return null;
                }
                return new DeviceInfo(device.Usage, device.Version, device.Functionality, device.FreeSlots, device.Type, device.Vendor, device.FirmwareConfig);
            }
        }

        public string CurrentDeviceInstanceId
        {
            get
            {
                // Null when the service has no device, like CurrentDevice.
                SensorDevice device = this.Service.Device;
                return device == null ? null : device.InstanceId;
            }
        }

        public bool IsCalibrationPossible
        {
            get
            {
                // Goes through RequireDevice rather than the null check used above.
                return this.Service.RequireDevice().CanCalibrate;
            }
        }

        public bool IsAnyUserEnrolled
        {
            get
            {
                // Locked so the user list is not changed during the scan; true as soon as one user
                // has at least one finger, false for an empty list.
                lock (this.Service.Sync)
                {
                    return this.Service.Users.Exists(u => u.Fingers.Count > 0);
                }
            }
        }

        public unsafe UserId GetUserId(string userName, string domainName)
        {
            // Key is domain, backslash, user name: ("ann", "DOM") gives "DOM\ann", and a second
            // call with the same pair returns the same cached UserId.
            string key = domainName + "\\" + userName;
            lock (this.mpUserIdCache)
            {
                UserId userId;
                if (!this.mpUserIdCache.TryGetValue(key, out userId))
                {
                    // The cache owns each UserId it creates; DisposeManaged disposes them.
                    userId = new UserId(userName, domainName, this.mnpInfra);
                    this.mpUserIdCache.Add(key, userId);
                }
                return userId;
            }
        }

        public uint GetValue(string name, uint defaultValue)
        {
            // A name the service does not hold reads as defaultValue.
            return this.Service.GetValue(name, defaultValue);
        }

        public void SetValue(string name, uint value)
        {
            this.Service.SetValue(name, value);
        }

        /// <summary>Sets the pre-boot (TBX) and power-on (POA) flags at once.</summary>
        public void SetTbx(bool tbxEnabled, bool poaEnabled)
        {
            // Both flags change under one lock, so a reader holding Sync never sees one changed
            // without the other.
            lock (this.Service.Sync)
            {
                this.Service.TbxEnabled = tbxEnabled;
                this.Service.PoaEnabled = poaEnabled;
            }
            // Refreshes the cached flags after the change.
            this.UpdateTbx();
        }

        public void SetLedEnabled(bool enabled)
        {
            // The LED flag is written without Sync, and UpdateTbx then refreshes the cache.
            this.Service.LedEnabled = enabled;
            this.UpdateTbx();
        }

        public bool DeleteAllUsers()
        {
            // Gives true whenever the service call returns; a failure comes out as an exception.
            this.Service.DeleteAllUsers();
            return true;
        }

        public User ImportUser(byte[] data, string password)
        {
            return this.MakeUser(this.Service.ImportUser(data, password));
        }

        public byte[] ExportAll(string password)
        {
            return this.Service.ExportAll(password);
        }

        public void ImportAll(byte[] data, string password)
        {
            this.Service.ImportAll(data, password);
        }

        public List<DeviceFingerprint> ListDeviceFingerprints()
        {
            List<DeviceFingerprint> list = new List<DeviceFingerprint>();
            lock (this.Service.Sync)
            {
                // Pre-boot entries are copied while Sync is held; the finger index is cast to uint
                // and the last two flags are always false.
                foreach (DeviceEntry entry in this.Service.RequireDevice().PreBoot)
                {
                    list.Add(new DeviceFingerprint(entry.UserName, entry.Domain, (uint)entry.Finger, entry.PowerOn, entry.App, false, false));
                }
            }
            return list;
        }

        public void DeleteDeviceFingerprints(IEnumerable<int> indexes)
        {
            this.Service.DeletePreBootEntries(indexes);
        }

        public void Calibrate(int mode)
        {
            this.Service.RequireDevice().Calibrate(mode);
        }

        public unsafe List<LandeLix.Otp.Module> ListOtpModules(LandeLix.Otp.ModuleFilter filter)
        {
            List<LandeLix.Otp.Module> list = new List<LandeLix.Otp.Module>();
            foreach (OtpModuleImpl module in this.Service.OtpModules)
            {
                // The native type and storage values are cast to the Otp enums before the filter
                // sees them.
                if (filter.Matches((LandeLix.Otp.ModuleType)module.Type, (LandeLix.Otp.ModuleStorageType)module.Storage))
                {
                    list.Add(LandeLix.Otp.Module.Create(module));
                }
            }
            return list;
        }

        public event UserReadyDelegate OnUserIdentified
        {
            add
            {
                lock (this)
                {
                    // Shares lock(this) with IdentifyStart and TutorialStart; Delegate.Remove of a
                    // handler never added leaves the field unchanged.
                    this.mpUserReadyDelegate = (UserReadyDelegate)Delegate.Combine(this.mpUserReadyDelegate, value);
                }
            }
            remove
            {
                lock (this)
                {
                    this.mpUserReadyDelegate = (UserReadyDelegate)Delegate.Remove(this.mpUserReadyDelegate, value);
                }
            }
        }

        public event TutorGuiEventDelegate OnTutorGuiEvent
        {
            add
            {
                lock (this)
                {
                    this.mpTutorGuiEventDelegate = (TutorGuiEventDelegate)Delegate.Combine(this.mpTutorGuiEventDelegate, value);
                }
            }
            remove
            {
                lock (this)
                {
                    this.mpTutorGuiEventDelegate = (TutorGuiEventDelegate)Delegate.Remove(this.mpTutorGuiEventDelegate, value);
                }
            }
        }

        /// <summary>Identifies swipes against every user until stopped, raising OnUserIdentified.</summary>
        public void IdentifyStart()
        {
            lock (this)
            {
                // A running identify thread is stopped first, and the lock keeps two concurrent
                // starts from both creating threads.
                StopThread(ref this.mpIdentifyThread);
                this.mpIdentifyThread = StartThread(delegate(Worker worker)
                {
                    RunUntilStopped(worker, delegate
                    {
                        UserRecord record = Sensor.Match(worker, this.RaiseGuiEvent, this.Service.Identify);
                        // A result is raised with a null exception; a failure is raised with a
                        // null user instead.
                        this.raise_OnUserIdentified(this.MakeUser(record), null);
                    }, delegate(Exception ex)
                    {
                        this.raise_OnUserIdentified(null, ex);
                    });
                });
            }
        }

        public void IdentifyStop()
        {
            StopThread(ref this.mpIdentifyThread);
        }

        /// <summary>Runs the tutorial until stopped; its GUI events go to OnTutorGuiEvent.</summary>
        public void TutorialStart()
        {
            lock (this)
            {
                StopThread(ref this.mpTutorialThread);
                // Each GuiEvent from the sensor is wrapped in an Event and passed through this
                // converter to raise_OnTutorGuiEvent.
                TutorialGuiEventConverter converter = new TutorialGuiEventConverter(this.raise_OnTutorGuiEvent);
                this.mpTutorialThread = StartThread(delegate(Worker worker)
                {
                    RunUntilStopped(worker, delegate
                    {
                        Sensor.Tutorial(worker, delegate(GuiEvent evnt)
                        {
                            converter.OnGuiEvent(new Event(evnt));
                        });
                    }, delegate(Exception ex)
                    {
                        // Handlers get (null, ex); the Tutorial window shows it unless it has
                        // already stopped.
                        this.raise_OnTutorGuiEvent(null, ex);
                    });
                });
            }
        }

        public void TutorialStop()
        {
            StopThread(ref this.mpTutorialThread);
        }

        internal Service Service
        {
            get
            {
                unsafe
                {
                    // Reads through the native pointer, so it must be used before DisposeNative
                    // clears it.
                    return this.mnpInfra->Service;
                }
            }
        }

        internal void RaiseGuiEvent(GuiEvent evnt)
        {
            this.raise_OnGuiEvent(new Event(evnt));
        }

        internal unsafe User MakeUser(UserRecord record)
        {
            // The passport handle is released when the using block ends.
            using (PassportHandle passport = new PassportHandle(NativeMethods.Create<Passport.Main>(record)))
            {
                return new User(passport, this.mnpInfra);
            }
        }

        internal static unsafe ThreadHandle StartThread(Action<Worker> body)
        {
            Worker worker = new Worker(body);
            // The handle is built before Start, so StopThread can always reach the worker through
            // it.
            ThreadHandle thread = new ThreadHandle(NativeMethods.Create<ThreadNative.Thread>(worker));
            worker.Start();
            return thread;
        }

        /// <summary>
        /// Cancels the thread and releases it. It does not wait: the thread may be raising an event
        /// whose handler is the caller.
        /// </summary>
        internal static unsafe void StopThread(ref ThreadHandle thread)
        {
            // The field is cleared before cancelling, so a Start that follows sees no thread to
            // stop.
            ThreadHandle stopping = thread;
            thread = null;
            if (stopping != null && stopping.op_Implicit() != null)
            {
                // Cancel and Dispose without joining; Tutorial's OnClosed calls TutorialStop on
                // the UI thread while the worker may still be posting to it.
                stopping.op_MemberSelection()->Worker.Cancel();
                stopping.Dispose();
            }
        }

        /// <summary>Runs body on a worker; a failure that is not the worker's own stop goes to report.</summary>
        internal static void RunUntilStopped(Worker worker, Action body, Action<Exception> report)
        {
            try
            {
                body();
            }
            catch (Exception ex)
            {
                // A failure caused by the worker's own cancellation, such as Sensor.Tutorial
                // throwing after TutorialStop, is dropped; any other failure reaches report.
                if (!worker.Token.IsCancellationRequested)
                {
                    report(ex);
                }
            }
        }

        private void UpdateTbx()
        {
            Service service = this.Service;
            lock (service.Sync)
            {
                // Snapshot taken under Sync, so the cached flags match one state of the service.
                this.mCachedTBXPresent = service.TbxPresent;
                this.mCachedTBXEnabled = service.TbxEnabled;
                this.mCachedTBXAvailable = service.TbxAvailable;
                this.mCachedPoaEnabled = service.PoaEnabled;
                this.mCachedLedEnabled = service.LedEnabled;
                this.mboCachedPoaPossible = service.PoaPossible;
            }
            // The time is stamped after the lock is released.
            this.mCachedTime = DateTime.Now;
        }

        private unsafe void DisposeManaged()
        {
            // Both workers use Service through mnpInfra, so they are stopped before the native
            // release.
            this.IdentifyStop();
            this.TutorialStop();
            lock (this.mpUserIdCache)
            {
                foreach (UserId userId in this.mpUserIdCache.Values)
                {
                    // Each cached UserId is disposed here, so callers of GetUserId do not dispose
                    // them.
                    userId.Dispose();
                }
                this.mpUserIdCache.Clear();
            }
            this.DisposeNative();
        }

        private unsafe void DisposeNative()
        {
            // The null check turns a second call into a no-op.
            if (this.mnpInfra != null)
            {
                NativeMethods.ReleaseFace((BaseFace*)this.mnpInfra);
                this.mnpInfra = null;
            }
        }
    }
}
