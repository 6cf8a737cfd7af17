/*
 * Implements user-level operations over a UserRecord held by the service. User reaches its record
 * through the passport handle and its Service through the infra pointer. It takes the service's
 * Sync lock around reads and writes of the record's fingers, generated passwords and tokens.
 * Finger enrollment runs on a BioFrame worker thread tracked in mpAddFingerThread under
 * lock(this), where a second start is refused while one is tracked, and it reports its end through
 * OnAddFingerFinished. UserId finds the record by user and domain name and runs fingerprint
 * verification on a similar worker.
 */
using System;
using System.Collections.Generic;
using NativeInfra;

namespace LandeLix
{
    public partial class User
    {
        public List<uint> Fingers
        {
            get
            {
                lock (this.Service.Sync)
                {
                    // The finger numbers are copied out of the record's dictionary keys while the
                    // lock is held, so the returned list is a snapshot that later enrollments do
                    // not change.
                    return new List<int>(this.Record.Fingers.Keys).ConvertAll(f => (uint)f);
                }
            }
        }

        public List<uint> PbaFingers
        {
            get
            {
                return this.Service.ListPreBootFingers(this.Record).ConvertAll(f => (uint)f);
            }
        }

        public List<LandeLix.GenPwd.GeneratedPassword> GeneratedPasswords
        {
            get
            {
                lock (this.Service.Sync)
                {
                    return this.Record.GeneratedPasswords.ConvertAll(p => new LandeLix.GenPwd.GeneratedPassword(p.Name, p.Password, p.DateTime, p.WebSite));
                }
            }
            set
            {
                lock (this.Service.Sync)
                {
                    // The setter replaces the whole list. Each DateAndTime cast happens inside
                    // ConvertAll, before the assignment, so an entry that fails the cast throws
                    // and leaves the stored list unchanged.
                    this.Record.GeneratedPasswords = value.ConvertAll(p => new GeneratedPasswordRecord { Name = p.Name, Password = p.Password, DateTime = (DateTime)p.DateAndTime, WebSite = p.WebSite });
                }
            }
        }

        public string WindowsPassword
        {
            get
            {
                return this.Record.WindowsPassword;
            }
            set
            {
                this.Record.WindowsPassword = value;
            }
        }

        /// <summary>Throws when the password is not the stored Windows password.</summary>
        public void VerifyWindowsPassword(string password)
        {
            // This is a plain string comparison, so case matters; a null password matches only
            // when no password is stored.
            if (this.Record.WindowsPassword != password)
            {
                throw new InfraException(Errors.WrongPassword, "The password is wrong.");
            }
        }

        public void Delete()
        {
            // Any running enrollment is stopped first, before the service deletes the record that
            // the enrollment writes into.
            this.AddFingerStop();
            this.Service.DeleteUser(this.Record);
        }

        public void DeleteFinger(uint finger)
        {
            this.Service.DeleteFinger(this.Record, (int)finger);
        }

        public void AddPbaFinger(uint finger)
        {
            this.Service.AddPreBootFinger(this.Record, (int)finger);
        }

        public void DeletePbaFinger(uint finger)
        {
            this.Service.DeletePreBootFinger(this.Record, (int)finger);
        }

        public byte[] Export(string password)
        {
            return this.Service.ExportUser(this.Record, password);
        }

        /// <summary>
        /// Starts enrolling the finger from the sensor's swipes; the sensor's GUI events go to the
        /// BioFrame's OnGuiEvent, and OnAddFingerFinished reports the end.
        /// </summary>
        public void AddFingerStart(uint finger)
        {
            UserRecord record = this.Record;
            if (record.Fingers.ContainsKey((int)finger))
            {
                throw new InfraException(Errors.FingerExists, "The finger is already enrolled.");
            }
            BioFrame bioFrame = BioFrame.GetBioFrame();
            lock (this)
            {
                // A handle counts as running only when it holds a native thread. A second start
                // while one runs fails with Failed instead of starting another.
                if (this.mpAddFingerThread != null && this.mpAddFingerThread.op_Implicit() != null)
                {
                    throw new InfraException(Errors.Failed, "A finger is already being enrolled.");
                }
                this.mpAddFingerThread = BioFrame.StartThread(delegate(Worker worker)
                {
                    Exception error = null;
                    try
                    {
                        // Enroll runs on the worker and returns the template; its GUI events go to
                        // the BioFrame's RaiseGuiEvent.
                        byte[] template = Sensor.Enroll(worker, bioFrame.RaiseGuiEvent);
                        lock (this.Service.Sync)
                        {
                            // The template is stored under the service lock, the same one the
                            // Fingers getter takes.
                            record.Fingers[(int)finger] = template;
                        }
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    // This is raised once whether enrollment succeeded or failed, from the worker
                    // thread: with null on success, or with the caught exception otherwise.
                    this.raise_OnAddFingerFinished(error);
                });
            }
        }

        public void AddFingerStop()
        {
            ThreadHandle thread = null;
            lock (this)
            {
                if (this.mpAddFingerThread != null && this.mpAddFingerThread.op_Implicit() != null)
                {
                    // The copy made under the lock holds its own reference, so the stop below
                    // works on a handle that stays valid after the lock is released. With no
                    // enrollment running, thread stays null.
                    thread = new ThreadHandle(this.mpAddFingerThread);
                }
            }
            BioFrame.StopThread(ref thread);
        }

        public List<LandeLix.Otp.Token> ListTokens(LandeLix.Otp.ModuleFilter filter)
        {
            List<LandeLix.Otp.Token> list = new List<LandeLix.Otp.Token>();
            lock (this.Service.Sync)
            {
                foreach (TokenRecord token in this.Record.Tokens)
                {
                    OtpModuleImpl module = OtpModuleImpl.OfType(token.ModuleType);
                    // A null filter keeps every token. Otherwise each token's module is looked up
                    // by type and matched on its type and storage flags.
                    if (filter == null || filter.Matches((LandeLix.Otp.ModuleType)module.Type, (LandeLix.Otp.ModuleStorageType)module.Storage))
                    {
                        list.Add(LandeLix.Otp.Token.Create(token));
                    }
                }
            }
            return list;
        }

        /// <summary>Imports a token through the module, with the import parameters by id.</summary>
        public LandeLix.Otp.Token ImportToken(LandeLix.Otp.Module module, string name, IDictionary<uint, object> info)
        {
            // The module's Import receives this user's record, the name and the parameters, and
            // its returned record is wrapped in a new Token.
            return LandeLix.Otp.Token.Create(module.Native.Import(this.Record, name, info));
        }

        public void DeleteToken(LandeLix.Otp.Token token)
        {
            lock (this.Service.Sync)
            {
                // Removal goes by the token's record. List.Remove drops only the first equal entry
                // and does nothing when the token is not in this user's list.
                this.Record.Tokens.Remove(token.Native);
            }
        }

        internal Service Service
        {
            get
            {
                unsafe
                {
                    return this.mnpInfra->Service;
                }
            }
        }

        internal UserRecord Record
        {
            get
            {
                unsafe
                {
                    return this.mpPassport.op_MemberSelection()->Record;
                }
            }
        }
    }

    public partial class UserId
    {
        /// <summary>The service keeps the sensor's templates: true when the user has one there.</summary>
        public bool HasTemplateOnDevice
        {
            get
            {
                UserRecord record = this.Service.FindUser(this.mpUserName, this.mpDomainName);
                // The record is looked up on each read; a missing record and a record with no
                // fingers both give false.
                return record != null && record.Fingers.Count > 0;
            }
        }

        /// <summary>The user's record, or null when there is none.</summary>
        public User OpenUser()
        {
            UserRecord record = this.Service.FindUser(this.mpUserName, this.mpDomainName);
            // MakeUser runs only for a found record, so a missing user gives null rather than an
            // exception.
            return record == null ? null : BioFrame.GetBioFrame().MakeUser(record);
        }

        /// <summary>Creates the user's record, or opens the one there is.</summary>
        public User EnrollUser()
        {
            return BioFrame.GetBioFrame().MakeUser(this.Service.CreateUser(this.mpUserName, this.mpDomainName));
        }

        public event UserReadyDelegate OnUserVerified
        {
            add
            {
                lock (this)
                {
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

        /// <summary>
        /// Verifies swipes against the user's fingers until stopped. A match raises OnUserVerified
        /// with the user, a failure with the exception.
        /// </summary>
        public void VerifyStart()
        {
            lock (this)
            {
                // Stopping the previous worker first keeps at most one verification per UserId.
                BioFrame.StopThread(ref this.mpVerifyThread);
                this.mpVerifyThread = BioFrame.StartThread(delegate(Worker worker)
                {
                    BioFrame.RunUntilStopped(worker, delegate
                    {
                        for (;;)
                        {
                            // Each pass forwards GUI events to OnGuiEvent. The match delegate
                            // looks the user up again for every sample and returns null when there
                            // is no record or the sample does not match.
                            UserRecord record = Sensor.Match(worker, delegate(GuiEvent evnt) { this.raise_OnGuiEvent(new Event(evnt)); }, delegate(byte[] sample)
                            {
                                UserRecord user = this.Service.FindUser(this.mpUserName, this.mpDomainName);
                                return user != null && user.Matches(sample) ? user : null;
                            });
                            // The loop never ends on its own; it ends when the worker is stopped
                            // or an exception reaches the handler below.
                            this.raise_OnUserVerified(BioFrame.GetBioFrame().MakeUser(record), null);
                        }
                    }, delegate(Exception ex)
                    {
                        // On failure the user is null and the exception is passed on.
                        this.raise_OnUserVerified(null, ex);
                    });
                });
            }
        }

        public void VerifyStop()
        {
            BioFrame.StopThread(ref this.mpVerifyThread);
        }

        /// <summary>A verification started by VerifyStart runs until VerifyStop or its failure.</summary>
        internal unsafe bool IsVerifying
        {
            get
            {
                // The field is read once into a local, so a concurrent VerifyStop that clears it
                // cannot make the null check and the dereference see different values.
                ThreadHandle thread = this.mpVerifyThread;
                return thread != null && thread.op_MemberSelection()->Worker.IsAlive;
            }
        }

        internal Service Service
        {
            get
            {
                unsafe
                {
                    return this.mnpInfra->Service;
                }
            }
        }

        private void DisposeManaged()
        {
            this.VerifyStop();
        }

        private void DisposeNative()
        {
            this.VerifyStop();
        }
    }

    public partial class SmartCardManager
    {
        private void DisposeManaged()
        {
            // Both dispose paths stop the thread that waits for card changes.
            BioFrame.StopThread(ref this.mpWaitForChangeThread);
        }

        private void DisposeNative()
        {
            BioFrame.StopThread(ref this.mpWaitForChangeThread);
        }
    }

    public partial class Settings
    {
        /// <summary>Takes the rights to write the service's settings.</summary>
        public unsafe void Elevate()
        {
            // Dropping any earlier elevation first means a repeated Elevate does not keep the
            // previous ElevatedInfo alive.
            this.DeElevate();
            this.mpElevatedInfo = new ElevatedInfo(NativeMethods.Create<BaseFace>(BioFrame.GetBioFrame().Service));
        }

        public void DeElevate()
        {
            if (this.mpElevatedInfo != null)
            {
                this.mpElevatedInfo.Dispose();
                // Clearing the fields after Dispose makes a second DeElevate do nothing.
                this.mpElevatedInfo = null;
            }
            if (this.mpClientInfoOverrider != null)
            {
                this.mpClientInfoOverrider.Dispose();
                this.mpClientInfoOverrider = null;
            }
        }
    }
}
