/*
 * Defines managed records and disposable wrappers around a native biometric infrastructure: plain
 * data classes for fingerprints, devices, image formats, one-time-password modules and tokens,
 * generated passwords and application records, plus classes that own native pointers or handle
 * objects. BioFrame is a lazily created, process-wide instance that builds the native
 * infrastructure object and serves status flags from a cache that is refreshed at most every five
 * seconds. BioFrame, User and UserId publish results through delegate fields whose event add and
 * remove accessors lock the instance, and their raise methods read a snapshot of the field before
 * invoking it. Each IDisposable class sends Dispose() to Dispose(true) and its finalizer to
 * Dispose(false), and Dispose(bool) then branches to a managed or a native release method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace LandeLix
{
    /// <summary>
    /// Holds a user name and domain, a finger index and four boolean flags, all copied unchanged
    /// from the constructor arguments; nothing is validated, so null strings or any index value are
    /// stored as given.
    /// </summary>
    public class DeviceFingerprint
    {
        /// <summary>
        /// The U1 marshaling attributes make each bool cross a native boundary as a single byte
        /// rather than as the default four-byte Windows BOOL.
        /// </summary>
        public DeviceFingerprint(string userName, string domain, uint fingerIndex, [MarshalAs(UnmanagedType.U1)] bool bPowerOn, [MarshalAs(UnmanagedType.U1)] bool bApp, [MarshalAs(UnmanagedType.U1)] bool bTpmL2, [MarshalAs(UnmanagedType.U1)] bool bKey)
        {
            this.UserName = userName;
            this.Domain = domain;
            this.FingerIndex = fingerIndex;
            this.PowerOn = bPowerOn;
            this.App = bApp;
            this.TpmL2 = bTpmL2;
            this.Key = bKey;
        }

        public string UserName;

        public string Domain;

        public uint FingerIndex;

        public bool PowerOn;

        public bool App;

        public bool TpmL2;

        public bool Key;
    }

    /// <summary>
    /// Seven unsigned values copied as given from the constructor; BioFrame.IsAreaSensor reads Type
    /// from an instance of this class and treats 0, 3 and 101 as area sensors.
    /// </summary>
    public class DeviceInfo
    {
        public DeviceInfo(uint usage, uint version, uint functionality, uint freeSlotsCount, uint type, uint vendor, uint firmwareConfig)
        {
            this.Usage = usage;
            this.Version = version;
            this.Functionality = functionality;
            this.FreeSlotsCount = freeSlotsCount;
            this.Type = type;
            this.Vendor = vendor;
            this.FirmwareConfig = firmwareConfig;
        }

        public uint Usage;

        public uint Version;

        public uint Functionality;

        public uint FreeSlotsCount;

        public uint Type;

        public uint Vendor;

        public uint FirmwareConfig;
    }

    public partial class BioFrame : IDisposable
    {
        /// <summary>
        /// Returns the single shared BioFrame and creates it on the first call. The null check and
        /// the creation both run under mpClassLock, so concurrent first callers all get the same
        /// instance. A normal GCHandle is also allocated for the new instance, and while that
        /// handle exists the collector keeps the object reachable and does not finalize it.
        /// </summary>
        public static BioFrame GetBioFrame()
        {
            lock (mpClassLock)
            {
                if (LandeLix.BioFrame.mpgBioFrame == null)
                {
                    LandeLix.BioFrame.mpgBioFrame = new LandeLix.BioFrame();
                    LandeLix.BioFrame.mnpgHandle = GCHandle.Alloc(LandeLix.BioFrame.mpgBioFrame);
                }
                return LandeLix.BioFrame.mpgBioFrame;
            }
        }

        /// <summary>
        /// Each call returns a new SmartCardManager rather than a shared one, so every caller gets
        /// its own instance with its own event field.
        /// </summary>
        public SmartCardManager CreateSmartCardManager()
        {
            return new SmartCardManager();
        }

        /// <summary>
        /// Handlers are combined into and removed from mpGuiDelegate under a lock on this instance,
        /// so concurrent subscribe and unsubscribe calls do not overwrite each other's updates.
        /// </summary>
        public event GuiEventDelegate OnGuiEvent
        {
            add
            {
                lock (this)
                {
                    this.mpGuiDelegate = (GuiEventDelegate)Delegate.Combine(this.mpGuiDelegate, value);
                }
            }
            remove
            {
                lock (this)
                {
                    this.mpGuiDelegate = (GuiEventDelegate)Delegate.Remove(this.mpGuiDelegate, value);
                }
            }
        }

        /// <summary>
        /// Copies the delegate field to a local before the null check, so a handler removed on
        /// another thread between the check and the call cannot cause a null invocation. Handlers
        /// run synchronously on the raising thread in subscription order, and an exception from one
        /// of them stops the rest.
        /// </summary>
        protected void raise_OnGuiEvent(Event evnt)
        {
            GuiEventDelegate guiEventDelegate = this.mpGuiDelegate;
            if (guiEventDelegate != null)
            {
                guiEventDelegate(evnt);
            }
        }

        /// <summary>
        /// Uses the same snapshot-then-invoke pattern and passes the user and the exception
        /// unchanged to every handler in mpUserReadyDelegate.
        /// </summary>
        protected void raise_OnUserIdentified(User pUser, Exception ex)
        {
            UserReadyDelegate userReadyDelegate = this.mpUserReadyDelegate;
            if (userReadyDelegate != null)
            {
                userReadyDelegate(pUser, ex);
            }
        }

        /// <summary>
        /// Uses the same snapshot pattern for the tutor handlers, passing the event together with
        /// the exception.
        /// </summary>
        protected void raise_OnTutorGuiEvent(Event evnt, Exception ex)
        {
            TutorGuiEventDelegate tutorGuiEventDelegate = this.mpTutorGuiEventDelegate;
            if (tutorGuiEventDelegate != null)
            {
                tutorGuiEventDelegate(evnt, ex);
            }
        }

        /// <summary>
        /// Like the other cached status properties, this one calls PrepareTBXCache first, which
        /// refreshes the flags only when the cache has gone stale, and then returns the stored
        /// field, so repeated reads within five seconds do not trigger a new query.
        /// </summary>
        public bool IsTBXEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                this.PrepareTBXCache();
                return this.mCachedTBXEnabled;
            }
        }

        public bool IsPOAEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                this.PrepareTBXCache();
                return this.mCachedPoaEnabled;
            }
        }

        public bool IsTBXPresent
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                this.PrepareTBXCache();
                return this.mCachedTBXPresent;
            }
        }

        public bool IsTBXAvailable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                this.PrepareTBXCache();
                return this.mCachedTBXAvailable;
            }
        }

        public bool IsPoaPossible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                this.PrepareTBXCache();
                return this.mboCachedPoaPossible;
            }
        }

        /// <summary>
        /// Not cached: CurrentDevice is read on every access. A null device, or any Exception
        /// raised while reading it, yields false. Types 0, 3 and 101 count as area sensors, so a
        /// device of type 3 gives true and one of type 2 gives false.
        /// </summary>
        public bool IsAreaSensor
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                try
                {
                    DeviceInfo currentDevice = this.CurrentDevice;
                    if (currentDevice == null)
                    {
                        result = false;
                    }
                    else
                    {
                        uint type = currentDevice.Type;
                        result = (type == 0U || type == 3U || type == 101U);
                    }
                }
                catch (Exception)
                {
                    result = false;
                }
                return result;
            }
        }

        public bool IsLEDEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                this.PrepareTBXCache();
                return this.mCachedLedEnabled;
            }
        }

        /// <summary>
        /// Builds the lookup from the process's current Windows user name and domain name and
        /// passes them to GetUserId on every read.
        /// </summary>
        public UserId CurrentUser
        {
            get
            {
                return this.GetUserId(Environment.UserName, Environment.UserDomainName);
            }
        }

        /// <summary>
        /// Allocates eight bytes of native memory and constructs the infrastructure object in it
        /// with ConstructInfra. If ConstructInfra throws, the flag stays false and the finally
        /// block frees the raw allocation, so the memory does not leak. If the allocation returned
        /// null, mnpInfra is set to null and no construction is attempted.
        /// </summary>
        private unsafe BioFrame()
        {
            InfraNative* ptr = (InfraNative*)NativeMethods.@new(8UL);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    this.mnpInfra = NativeMethods.ConstructInfra(ptr);
                }
                else
                {
                    this.mnpInfra = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.delete(ptr);
                }
            }
            this.mpUserIdCache = new Dictionary<string, UserId>();
            // DateTime.MinValue makes the first PrepareTBXCache call see the cache as stale, so
            // the first status read always calls UpdateTbx.
            this.mCachedTime = DateTime.MinValue;
        }

        /// <summary>
        /// Runs only when Dispose was not called, because Dispose suppresses finalization; it takes
        /// the native release branch.
        /// </summary>
        ~BioFrame()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Holds the GCHandle allocated for the singleton in GetBioFrame; default(GCHandle) means
        /// that no handle has been allocated yet.
        /// </summary>
        private static GCHandle mnpgHandle = default(GCHandle);

        /// <summary>
        /// Guards the lazy creation of mpgBioFrame. Because the lock object is private and static,
        /// code outside the class cannot take the same lock.
        /// </summary>
        private static object mpClassLock = new object();

        /// <summary>
        /// Calls UpdateTbx only when the current local time is more than five seconds past
        /// mCachedTime. For example, with mCachedTime at 10:00:00, a read at 10:00:05 still uses
        /// the cached flags and a read at 10:00:06 triggers a refresh. The check compares against
        /// DateTime.Now, so moving the clock backwards keeps the cache in use until the clock
        /// passes the stored time plus five seconds again.
        /// </summary>
        private void PrepareTBXCache()
        {
            DateTime now = DateTime.Now;
            if (!(this.mCachedTime.AddSeconds(5.0) >= now))
            {
                this.UpdateTbx();
            }
        }

        /// <summary>
        /// A true flag comes from Dispose() and runs DisposeManaged; a false flag comes from the
        /// finalizer and runs DisposeNative. Exactly one of the two runs per call.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.DisposeNative();
            }
        }

        /// <summary>
        /// GC.SuppressFinalize after the managed release keeps the finalizer from running a second
        /// release later.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The singleton instance, which stays null until the first GetBioFrame call; the shown
        /// code assigns it only under mpClassLock.
        /// </summary>
        private static BioFrame mpgBioFrame;

        /// <summary>
        /// Native infrastructure object built in the constructor, or null if the eight-byte
        /// allocation returned null.
        /// </summary>
        private unsafe InfraNative* mnpInfra;

        private ThreadHandle mpIdentifyThread;

        private ThreadHandle mpTutorialThread;

        private UserReadyDelegate mpUserReadyDelegate;

        private GuiEventDelegate mpGuiDelegate;

        private TutorGuiEventDelegate mpTutorGuiEventDelegate;

        /// <summary>
        /// String-keyed map of UserId objects, created empty in the constructor.
        /// </summary>
        private Dictionary<string, UserId> mpUserIdCache;

        /// <summary>
        /// Time of the last status refresh; PrepareTBXCache adds five seconds to it and compares
        /// the result with the current local time.
        /// </summary>
        private DateTime mCachedTime;

        /// <summary>
        /// The Is... properties return this field and the other cached flags below. All of them
        /// read false until a refresh stores values.
        /// </summary>
        private bool mCachedTBXPresent;

        private bool mCachedTBXEnabled;

        private bool mCachedTBXAvailable;

        private bool mCachedPoaEnabled;

        private bool mCachedLedEnabled;

        private bool mboCachedPoaPossible;
    }
}

namespace LandeLix.Bio
{
    /// <summary>
    /// Describes an image by size, color count and background color. The constructor sets both DPI
    /// fields to uint.MaxValue, so until they are assigned they read 4294967295 rather than 0.
    /// </summary>
    public class FormatType
    {
        public FormatType(uint width, uint height, uint colorCount, uint backgroundColor)
        {
            this.mWidth = width;
            this.mHeight = height;
            this.mColorCount = colorCount;
            this.mHorizontalDpi = uint.MaxValue;
            this.mVerticalDpi = uint.MaxValue;
            this.mBackgroundColor = backgroundColor;
        }

        public uint mWidth;

        public uint mHeight;

        public uint mColorCount;

        public uint mHorizontalDpi;

        public uint mVerticalDpi;

        public uint mBackgroundColor;
    }

    /// <summary>
    /// A type of its own, distinct from System.Uri despite the name. It keeps the constructor
    /// string exactly as given, without parsing or validating it.
    /// </summary>
    public class Uri
    {
        public Uri(string uri)
        {
            this._uri = uri;
        }

        private string _uri;
    }
}

namespace LandeLix
{
    public partial class FaceHandle : ICloneable, IDisposable
    {
        /// <summary>
        /// Starts empty: mnpFace is IntPtr.Zero, so Release does nothing until a pointer has been
        /// stored.
        /// </summary>
        public FaceHandle()
        {
            this.mnpFace = IntPtr.Zero;
        }

        ~FaceHandle()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Delegates to the copy constructor, so whatever that constructor does with the source
        /// pointer decides what the clone and the original share.
        /// </summary>
        public virtual object Clone()
        {
            return new FaceHandle(this);
        }

        /// <summary>
        /// Finalizer path; it ends in Release, the same method the Dispose() path calls directly.
        /// </summary>
        private void DisposeNative()
        {
            this.op_Implicit();
            this.Release();
        }

        /// <summary>
        /// Returns msclr._detail_class._safe_true when mnpFace is nonzero and _safe_false
        /// otherwise, giving a string-typed truth value instead of a bool.
        /// </summary>
        public string op_Implicit()
        {
            return (this != null && this.mnpFace != IntPtr.Zero) ? msclr._detail_class._safe_true : msclr._detail_class._safe_false;
        }

        /// <summary>
        /// Reinterprets the stored pointer as a Bio.Image pointer without any check; the result is
        /// null when the handle is empty or already released.
        /// </summary>
        public unsafe global::Bio.Image* op_MemberSelection()
        {
            return (global::Bio.Image*)this.mnpFace;
        }

        /// <summary>
        /// Sets mnpFace to zero before calling ReleaseFace, so a second Release or Dispose sees
        /// zero and returns without releasing the same native object twice.
        /// </summary>
        private unsafe void Release()
        {
            if (this.mnpFace != IntPtr.Zero)
            {
                BaseFace* ptr = (BaseFace*)this.mnpFace;
                this.mnpFace = IntPtr.Zero;
                NativeMethods.ReleaseFace(ptr);
            }
        }

        /// <summary>
        /// Both branches end in Release. The finalizer branch reaches it through DisposeNative.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.DisposeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Raw pointer to the native face object, or IntPtr.Zero when the handle is empty or
        /// released.
        /// </summary>
        private IntPtr mnpFace;
    }
}

namespace LandeLix.Bio
{
    /// <summary>
    /// Adds no state to FaceHandle; every constructor passes straight to a base constructor,
    /// including the one that takes a RawBlock08 pointer.
    /// </summary>
    public class Image : FaceHandle
    {
        public Image(FaceHandle pTarget) : base(pTarget)
        {
        }

        public unsafe Image(RawBlock08* rTarget) : base(rTarget)
        {
        }

        public Image()
        {
        }

        /// <summary>
        /// Overridden so that cloning an Image produces an Image rather than a plain FaceHandle.
        /// </summary>
        public override object Clone()
        {
            return new Image(this);
        }
    }
}

namespace LandeLix.Otp
{
    /// <summary>
    /// Selection criteria for OTP modules: a type mask, a storage mask and two skip flags. Matches
    /// does not consult the skip flags.
    /// </summary>
    public class ModuleFilter
    {
        public ModuleFilter(ModuleType type, ModuleStorageType storage, [MarshalAs(UnmanagedType.U1)] bool bSkipNotWorking, [MarshalAs(UnmanagedType.U1)] bool bSkipOverridden)
        {
            this.mType = type;
            this.mStorage = storage;
            this.mbSkipNotWorking = bSkipNotWorking;
            this.mbSkipOverridden = bSkipOverridden;
        }

        /// <summary>
        /// A module matches when its type shares at least one bit with mType and its storage shares
        /// at least one bit with mStorage. For example, a filter type of 5 and a module type of 4
        /// share bit 4 and pass, a type of 2 shares no bit with 5 and fails, and a filter mask of 0
        /// never matches anything.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Matches(ModuleType type, ModuleStorageType storage)
        {
            return (this.mType & type) != 0 && (this.mStorage & storage) != 0;
        }

        public ModuleType mType;

        public ModuleStorageType mStorage;

        public bool mbSkipNotWorking;

        public bool mbSkipOverridden;
    }

    public partial class Module
    {
        /// <summary>
        /// Wraps a new OtpModuleHandle built from the caller's handle, so the module holds a
        /// different handle object from the one it was given.
        /// </summary>
        public Module(OtpModuleHandle pOtpModule)
        {
            this.mpOtpModule = new OtpModuleHandle(pOtpModule);
        }

        /// <summary>
        /// The three icon properties pass 16, 32 and 48 to GetIcon and return the IntPtr it
        /// produces, without caching it.
        /// </summary>
        public IntPtr Icon16
        {
            get
            {
                return this.GetIcon(16U);
            }
        }

        public IntPtr Icon32
        {
            get
            {
                return this.GetIcon(32U);
            }
        }

        public IntPtr Icon48
        {
            get
            {
                return this.GetIcon(48U);
            }
        }

        private OtpModuleHandle mpOtpModule;
    }
}

namespace LandeLix.Otp.Rsa
{
    public class SdtidTokenInfo
    {
        public SdtidTokenInfo(string userName, string userId, string serialNr)
        {
            this.mUserName = userName;
            this.mUserId = userId;
            this.mSerialNr = serialNr;
        }

        public string mUserName;

        public string mUserId;

        public string mSerialNr;
    }

    public class SdtidHelper
    {
        public SdtidHelper()
        {
        }
    }
}

namespace LandeLix.Otp
{
    /// <summary>
    /// One named property of a token. Token.GetDetail selects entries by comparing mId.
    /// </summary>
    public class TokenDetail
    {
        public TokenDetail(string id, string propertyName, string propertyValue)
        {
            this.mId = id;
            this.mPropertyName = propertyName;
            this.mPropertyValue = propertyValue;
        }

        public string mId;

        public string mPropertyName;

        public string mPropertyValue;
    }

    public partial class Token : IDisposable
    {
        /// <summary>
        /// Stores the caller's handle object itself, unlike Module and TokenCreator, which build
        /// new handles. Disposing this Token therefore disposes the very handle the caller passed
        /// in.
        /// </summary>
        public Token(OtpTokenHandle pToken)
        {
            this.mpToken = pToken;
        }

        ~Token()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Disposes the handle only when it exists and its op_Implicit result is non-null, then
        /// clears the field, so a second Dispose finds null and does nothing.
        /// </summary>
        private void DisposeManaged()
        {
            if (this.mpToken != null && this.mpToken.op_Implicit() != null)
            {
                this.mpToken.Dispose();
                this.mpToken = null;
            }
        }

        /// <summary>
        /// Same pattern as the Module icons: passes 16, 32 or 48 to GetIcon on every read.
        /// </summary>
        public IntPtr Icon16
        {
            get
            {
                return this.GetIcon(16U);
            }
        }

        public IntPtr Icon32
        {
            get
            {
                return this.GetIcon(32U);
            }
        }

        public IntPtr Icon48
        {
            get
            {
                return this.GetIcon(48U);
            }
        }

        /// <summary>
        /// Scans Details linearly and returns the first entry whose mId equals id by string value,
        /// or null when none matches. With duplicate ids the earliest entry wins, and a null id
        /// matches an entry whose mId is null.
        /// </summary>
        public TokenDetail GetDetail(string id)
        {
            foreach (TokenDetail tokenDetail in this.Details)
            {
                if (tokenDetail.mId == id)
                {
                    return tokenDetail;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the owned handle itself, not a copy; after Dispose the field is null, so this
        /// method returns null.
        /// </summary>
        public OtpTokenHandle GetNativeToken()
        {
            return this.mpToken;
        }

        /// <summary>
        /// Performs the same guarded dispose-and-clear as DisposeManaged, so both dispose paths
        /// release the handle the same way.
        /// </summary>
        private void DisposeNative()
        {
            if (this.mpToken != null && this.mpToken.op_Implicit() != null)
            {
                this.mpToken.Dispose();
                this.mpToken = null;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.DisposeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private OtpTokenHandle mpToken;
    }

    /// <summary>
    /// Owns a new PassportHandle built from the caller's handle and disposes it on either dispose
    /// path, leaving the caller's handle object untouched.
    /// </summary>
    public class TokenCreator : IDisposable
    {
        public TokenCreator(PassportHandle pPassport)
        {
            this.mpPassport = new PassportHandle(pPassport);
        }

        ~TokenCreator()
        {
            this.Dispose(false);
        }

        private void DisposeManaged()
        {
            if (this.mpPassport != null && this.mpPassport.op_Implicit() != null)
            {
                this.mpPassport.Dispose();
                this.mpPassport = null;
            }
        }

        private void DisposeNative()
        {
            if (this.mpPassport != null && this.mpPassport.op_Implicit() != null)
            {
                this.mpPassport.Dispose();
                this.mpPassport = null;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.DisposeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private PassportHandle mpPassport;
    }
}

namespace LandeLix.GenPwd
{
    /// <summary>
    /// Read-only record of a generated password: a name, the password text, a boxed date-time value
    /// and a web site, exposed through getters only. Both dispose methods have empty bodies.
    /// </summary>
    public class GeneratedPassword : IDisposable
    {
        public GeneratedPassword(string name, string password, ValueType dateTime, string webSite)
        {
            this.mName = name;
            this.mPassword = password;
            this.mDateTime = dateTime;
            this.mWebSite = webSite;
        }

        ~GeneratedPassword()
        {
            this.Dispose(false);
        }

        private void DisposeManaged()
        {
        }

        public string Name
        {
            get
            {
                return this.mName;
            }
        }

        public string Password
        {
            get
            {
                return this.mPassword;
            }
        }

        /// <summary>
        /// Typed as ValueType, so the value comes back boxed as whatever value type the creator
        /// passed, and callers must unbox it to that type.
        /// </summary>
        public ValueType DateAndTime
        {
            get
            {
                return this.mDateTime;
            }
        }

        public string WebSite
        {
            get
            {
                return this.mWebSite;
            }
        }

        /// <summary>
        /// Requires a non-null web site: Length is read directly, so a null site throws
        /// NullReferenceException, while an empty string gives false.
        /// </summary>
        public bool HasWebSite
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mWebSite.Length > 0;
            }
        }

        private void DisposeNative()
        {
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.DisposeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private string mName;

        private string mPassword;

        private ValueType mDateTime;

        private string mWebSite;
    }
}

namespace LandeLix
{
    /// <summary>
    /// The constructor sets only the record type and zeroes mModifiers; every string field starts
    /// as null until assigned.
    /// </summary>
    public class ApplicationRecord
    {
        public ApplicationRecord(ApplicationRecordType recordType)
        {
            this.mRecordType = recordType;
            this.mModifiers = 0U;
        }

        /// <summary>
        /// Static and mutable, so the value is shared by all instances; it starts at 1.
        /// </summary>
        public static int MaxRecords = 1;

        public ApplicationRecordType mRecordType;

        public string mRecordTypeParameter;

        public string mTitle;

        public string mApplication;

        public string mParameters;

        public string mDirectory;

        public uint mModifiers;
    }

    /// <summary>
    /// All fields start at their defaults: a null path and GUID array, and false for the flag.
    /// </summary>
    public class MyFileSafeRecord
    {
        public MyFileSafeRecord()
        {
        }

        public string mPath;

        public byte[] mGuid;

        public bool mBackupPasswordUpdated;
    }

    public partial class User : IDisposable
    {
        /// <summary>
        /// Wraps a new PassportHandle built from the caller's handle and keeps the infrastructure
        /// pointer as given; neither dispose path frees mnpInfra.
        /// </summary>
        internal unsafe User(PassportHandle pPassport, InfraNative* npInfra)
        {
            this.mpPassport = new PassportHandle(pPassport);
            this.mnpInfra = npInfra;
        }

        ~User()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// AddFingerStop runs before the passport handle is disposed and cleared.
        /// </summary>
        private void DisposeManaged()
        {
            this.AddFingerStop();
            if (this.mpPassport != null && this.mpPassport.op_Implicit() != null)
            {
                this.mpPassport.Dispose();
                this.mpPassport = null;
            }
        }

        /// <summary>
        /// Reads the GeneratedPasswords list, appends the new entry and assigns the list back
        /// through the property setter, so the addition takes effect through that setter. No check
        /// for duplicate names is made here; GetValidGeneratedPasswordName can supply a unique name
        /// first.
        /// </summary>
        public void AddGeneratedPassword(LandeLix.GenPwd.GeneratedPassword pPassword)
        {
            List<LandeLix.GenPwd.GeneratedPassword> generatedPasswords = this.GeneratedPasswords;
            generatedPasswords.Add(pPassword);
            this.GeneratedPasswords = generatedPasswords;
        }

        /// <summary>
        /// Builds a name not yet used by any generated password. A free proposal comes back
        /// unchanged. A taken one has any trailing " [n]" stripped and gets the next free number.
        /// For example, with "Mail" and "Mail [2]" taken, "Mail" yields "Mail [3]"; with "Mail [5]"
        /// taken, "Mail [5]" yields "Mail [6]" or the next free number after it.
        /// </summary>
        public string GetValidGeneratedPasswordName(string pProposal)
        {
            // Hashtable.Add throws ArgumentException when two stored passwords share a name and
            // ArgumentNullException for a null name, so existing names must be unique and
            // non-null.
            Hashtable takenNames = new Hashtable();
            foreach (LandeLix.GenPwd.GeneratedPassword generatedPassword in this.GeneratedPasswords)
            {
                takenNames.Add(generatedPassword.Name, null);
            }
            string candidate = pProposal;
            // Only a taken proposal is changed. This check uses the untrimmed proposal, while the
            // rebuilt name below starts from the trimmed one.
            if (takenNames.ContainsKey(candidate))
            {
                // The default first suffix when the proposal has no trailing number, so "Mail"
                // tries "Mail [2]" first.
                int counter = 2;
                string baseName = pProposal.Trim();
                if (baseName.Length > 0)
                {
                    // Walks backwards from the end, skipping one ']', then a run of digits, then
                    // one '[' and one space. Tracing "Mail [5]": index moves from ']' to '5',
                    // which is digitsEnd, the digit loop stops at '[', counter becomes 5, and
                    // stepping past '[' and the space leaves index on 'l'. Trailing digits are
                    // also taken without brackets: "Mail2" gives base "Mail" and counter 2.
                    int index = baseName.Length - 1;
                    if (baseName[index] == ']')
                    {
                        index--;
                    }
                    int digitsEnd = index;
                    if (index > 0)
                    {
                        while (char.IsDigit(baseName[index]))
                        {
                            index--;
                            if (index <= 0)
                            {
                                break;
                            }
                        }
                        if (index > 0)
                        {
                            if (index < digitsEnd)
                            {
                                // Parses only the digit run. A run too large for an int makes
                                // int.Parse throw OverflowException.
                                counter = int.Parse(baseName.Substring(index + 1, digitsEnd - index));
                            }
                            if (baseName[index] == '[')
                            {
                                index--;
                            }
                            if (index > 0 && baseName[index] == ' ')
                            {
                                index--;
                            }
                        }
                    }
                    // index now points at the last character kept. A taken proposal that is empty
                    // or only whitespace skips the block above, keeps base "", and gets candidates
                    // " [2]", " [3]" and so on.
                    baseName = baseName.Substring(0, index + 1);
                }
                // Tries counter, counter+1 and so on until a name is free. Because the set of
                // taken names is finite, the loop ends; for "Mail [5]" it first rebuilds the taken
                // "Mail [5]" and then tries "Mail [6]".
                for (;;)
                {
                    candidate = string.Format("{0} [{1}]", baseName, counter++);
                    if (!takenNames.ContainsKey(candidate))
                    {
                        break;
                    }
                }
            }
            return candidate;
        }

        /// <summary>
        /// Uses the same locked combine and remove pattern as the other events, on
        /// mpAddFingerFinishedDelegate.
        /// </summary>
        public event AddFingerFinishedDelegate OnAddFingerFinished
        {
            add
            {
                lock (this)
                {
                    this.mpAddFingerFinishedDelegate = (AddFingerFinishedDelegate)Delegate.Combine(this.mpAddFingerFinishedDelegate, value);
                }
            }
            remove
            {
                lock (this)
                {
                    this.mpAddFingerFinishedDelegate = (AddFingerFinishedDelegate)Delegate.Remove(this.mpAddFingerFinishedDelegate, value);
                }
            }
        }

        /// <summary>
        /// Disposes the add-finger thread handle under the instance lock and then invokes the
        /// handlers with the given exception. The field stays assigned, but a disposed ThreadHandle
        /// has a zero pointer, so disposing it again does nothing.
        /// </summary>
        protected void raise_OnAddFingerFinished(Exception ex)
        {
            lock (this)
            {
                if (this.mpAddFingerThread != null)
                {
                    this.mpAddFingerThread.Dispose();
                }
            }
            AddFingerFinishedDelegate addFingerFinishedDelegate = this.mpAddFingerFinishedDelegate;
            if (addFingerFinishedDelegate != null)
            {
                addFingerFinishedDelegate(ex);
            }
        }

        public bool IsPersonalSafeOnDesktop
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The personal safe counts as shown on the desktop when its shell namespace key
                // exists under the current user and its default value is a string. The opened key
                // is closed on return.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Desktop\\NameSpace\\{055EF591-5C38-49a0-9BDA-51B1D69D0BF4}"))
                    return key != null && key.GetValue("") is string;
            }
        }

        /// <summary>
        /// Same test as IsPersonalSafeOnDesktop but under the MyComputer namespace key: a missing
        /// key or a default value that is not a string gives false, and the opened key is closed on
        /// return.
        /// </summary>
        public bool IsPersonalSafeInMyComputer
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Explorer\\MyComputer\\NameSpace\\{055EF591-5C38-49a0-9BDA-51B1D69D0BF4}"))
                    return key != null && key.GetValue("") is string;
            }
        }

        /// <summary>
        /// Runs the same steps as DisposeManaged, so AddFingerStop also runs when the object is
        /// finalized.
        /// </summary>
        private void DisposeNative()
        {
            this.AddFingerStop();
            if (this.mpPassport != null && this.mpPassport.op_Implicit() != null)
            {
                this.mpPassport.Dispose();
                this.mpPassport = null;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.DisposeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Pointer supplied by the creator; neither dispose path of User releases it.
        /// </summary>
        private unsafe InfraNative* mnpInfra;

        private PassportHandle mpPassport;

        /// <summary>
        /// Disposed by raise_OnAddFingerFinished but not set to null there.
        /// </summary>
        private ThreadHandle mpAddFingerThread;

        private AddFingerFinishedDelegate mpAddFingerFinishedDelegate;
    }

    public partial class UserId : IDisposable
    {
        /// <summary>
        /// Stores the names exactly as given and keeps the infrastructure pointer without taking
        /// ownership of it.
        /// </summary>
        internal unsafe UserId(string pUserName, string pDomainName, InfraNative* npInfra)
        {
            this.mpUserName = pUserName;
            this.mpDomainName = pDomainName;
            this.mnpInfra = npInfra;
        }

        ~UserId()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Uses the same locked combine and remove pattern as BioFrame.OnGuiEvent, but with its own
        /// delegate field.
        /// </summary>
        public event GuiEventDelegate OnGuiEvent
        {
            add
            {
                lock (this)
                {
                    this.mpGuiDelegate = (GuiEventDelegate)Delegate.Combine(this.mpGuiDelegate, value);
                }
            }
            remove
            {
                lock (this)
                {
                    this.mpGuiDelegate = (GuiEventDelegate)Delegate.Remove(this.mpGuiDelegate, value);
                }
            }
        }

        protected void raise_OnGuiEvent(Event evnt)
        {
            GuiEventDelegate guiEventDelegate = this.mpGuiDelegate;
            if (guiEventDelegate != null)
            {
                guiEventDelegate(evnt);
            }
        }

        /// <summary>
        /// Uses the same snapshot-then-invoke pattern and passes the user and the exception
        /// unchanged to mpUserReadyDelegate.
        /// </summary>
        protected void raise_OnUserVerified(User pUser, Exception ex)
        {
            UserReadyDelegate userReadyDelegate = this.mpUserReadyDelegate;
            if (userReadyDelegate != null)
            {
                userReadyDelegate(pUser, ex);
            }
        }

        public string UserName
        {
            get
            {
                return this.mpUserName;
            }
        }

        public string DomainName
        {
            get
            {
                return this.mpDomainName;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.DisposeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe InfraNative* mnpInfra;

        private ThreadHandle mpVerifyThread;

        private GuiEventDelegate mpGuiDelegate;

        private UserReadyDelegate mpUserReadyDelegate;

        private string mpUserName;

        private string mpDomainName;
    }

    /// <summary>
    /// Plain record: Id and FriendlyName start as null and Index starts at 0 until assigned.
    /// </summary>
    public class ReaderInfo
    {
        public ReaderInfo()
        {
        }

        public string Id;

        public string FriendlyName;

        public uint Index;
    }

    public partial class SmartCardManager : IDisposable
    {
        /// <summary>
        /// Internal, so code outside this assembly obtains instances through
        /// BioFrame.CreateSmartCardManager.
        /// </summary>
        internal SmartCardManager()
        {
        }

        ~SmartCardManager()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Uses the same snapshot-then-invoke pattern and passes each status change to
        /// mpStatusChangeDelegate on the raising thread.
        /// </summary>
        protected void raise_OnStatusChange(StatusChange change)
        {
            SmartCardChangeEventDelegate smartCardChangeEventDelegate = this.mpStatusChangeDelegate;
            if (smartCardChangeEventDelegate != null)
            {
                smartCardChangeEventDelegate(change);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeManaged();
            }
            else
            {
                this.DisposeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe InfraNative* mnpInfra;

        private ThreadHandle mpWaitForChangeThread;

        private SmartCardChangeEventDelegate mpStatusChangeDelegate;
    }

    public partial class SharedFaceHandle : ICloneable, IDisposable
    {
        /// <summary>
        /// Releases the same way as FaceHandle: the finalizer reaches Release through
        /// DisposeNative, while Dispose() calls Release directly.
        /// </summary>
        ~SharedFaceHandle()
        {
            this.Dispose(false);
        }

        public virtual object Clone()
        {
            return new SharedFaceHandle(this);
        }

        private void DisposeNative()
        {
            this.op_Implicit();
            this.Release();
        }

        public string op_Implicit()
        {
            return (this != null && this.mnpFace != IntPtr.Zero) ? msclr._detail_class._safe_true : msclr._detail_class._safe_false;
        }

        /// <summary>
        /// Clears mnpFace before calling ReleaseFace, so repeated disposal releases the native
        /// object only once.
        /// </summary>
        private unsafe void Release()
        {
            if (this.mnpFace != IntPtr.Zero)
            {
                BaseFace* ptr = (BaseFace*)this.mnpFace;
                this.mnpFace = IntPtr.Zero;
                NativeMethods.ReleaseFace(ptr);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.DisposeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private IntPtr mnpFace;
    }

    public partial class ThreadHandle : ICloneable, IDisposable
    {
        ~ThreadHandle()
        {
            this.Dispose(false);
        }

        public virtual object Clone()
        {
            return new ThreadHandle(this);
        }

        private void DisposeNative()
        {
            this.op_Implicit();
            this.Release();
        }

        public string op_Implicit()
        {
            return (this != null && this.mnpFace != IntPtr.Zero) ? msclr._detail_class._safe_true : msclr._detail_class._safe_false;
        }

        /// <summary>
        /// The bool counterpart of op_Implicit: returns true when the handle holds no native
        /// thread, that is, when mnpFace is zero.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool op_LogicalNot()
        {
            return this == null || this.mnpFace == IntPtr.Zero;
        }

        /// <summary>
        /// Reinterprets the stored pointer as a native thread pointer without any check; the result
        /// is null once the handle has been released.
        /// </summary>
        public unsafe ThreadNative.Thread* op_MemberSelection()
        {
            return (ThreadNative.Thread*)this.mnpFace;
        }

        /// <summary>
        /// Uses the same clear-then-release order as the face handles and frees the thread object
        /// through ReleaseFace, passing it as BaseFace.
        /// </summary>
        private unsafe void Release()
        {
            if (this.mnpFace != IntPtr.Zero)
            {
                BaseFace* ptr = (BaseFace*)this.mnpFace;
                this.mnpFace = IntPtr.Zero;
                NativeMethods.ReleaseFace(ptr);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Release();
            }
            else
            {
                this.DisposeNative();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Named like the face handles' field, but here it holds the native thread object; it is
        /// zero when the handle is empty or released.
        /// </summary>
        private IntPtr mnpFace;
    }
}
