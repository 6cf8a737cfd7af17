/*
 * Holds the wrapper's shared types: Event over a native GUI event, the callback delegate types, a
 * card-reader status record, and the constructors of the handle classes. A handle built from
 * another handle calls Faces.Share, so both hold a counted reference to the same native object. A
 * handle built from a raw native pointer through the adopting constructors instead takes over the
 * reference the caller already holds and adds none. ModuleType and ModuleStorageType are flag
 * enums over the native module constants.
 */
using System;
using System.Runtime.InteropServices;

namespace LandeLix
{
    /// <summary>A GUI event of the service: its code and the data it carries.</summary>
    public class Event
    {
        internal Event(NativeInfra.GuiEvent evnt)
        {
            this.mEvent = evnt;
        }

        public uint Message
        {
            get
            {
                return this.mEvent.Message;
            }
        }

        /// <summary>The datum of the given type as a boxed int, or null when the event lacks it.</summary>
        public object GetData(uint dataType)
        {
            int value;
            // Data is looked up by type code. A present value comes back boxed as an int, so
            // callers unbox it with (int), and a missing one gives null rather than zero.
            return this.mEvent.Data.TryGetValue(dataType, out value) ? value : null;
        }

        /// <summary>Cancels the operation that raised the event.</summary>
        public void SetCancelRequest()
        {
            // An event without a source has nothing to cancel, so the request is then dropped.
            if (this.mEvent.Source != null)
            {
                this.mEvent.Source.Cancel();
            }
        }

        private NativeInfra.GuiEvent mEvent;
    }

    public delegate void GuiEventDelegate(Event evnt);

    public delegate void UserReadyDelegate(User pUser, Exception ex);

    public delegate void TutorGuiEventDelegate(Event evnt, Exception ex);

    public delegate void AddFingerFinishedDelegate(Exception ex);

    public delegate void SmartCardChangeEventDelegate(StatusChange change);

    public class StatusChange
    {
        public ReaderInfo Reader;

        public bool CardPresent;
    }

    public enum ApplicationRecordType
    {
        Application,
        WebPage,
        Dialog
    }

    internal static unsafe class Faces
    {
        /// <summary>Adds a reference to a native object and gives it back, for the copy constructors.</summary>
        internal static IntPtr Share(IntPtr face)
        {
            // A zero pointer is passed through without a reference, so copying an empty handle
            // gives an empty handle.
            if (face != IntPtr.Zero)
            {
                NativeMethods.AddRef((void*)face);
            }
            return face;
        }
    }

    public partial class FaceHandle
    {
        public FaceHandle(FaceHandle pTarget)
        {
            this.mnpFace = Faces.Share(pTarget.mnpFace);
        }

        /// <summary>
        /// This raw pointer is shared, not adopted: the caller keeps its own reference.
        /// </summary>
        public unsafe FaceHandle(RawBlock08* rTarget)
        {
            this.mnpFace = Faces.Share((IntPtr)rTarget);
        }
    }

    public partial class SharedFaceHandle
    {
        public SharedFaceHandle(SharedFaceHandle pTarget)
        {
            this.mnpFace = Faces.Share(pTarget.mnpFace);
        }
    }

    public partial class ThreadHandle
    {
        public ThreadHandle(ThreadHandle pTarget)
        {
            this.mnpFace = Faces.Share(pTarget.mnpFace);
        }

        /// <summary>Takes over the reference the caller holds.</summary>
        internal unsafe ThreadHandle(ThreadNative.Thread* npThread)
        {
            // There is no AddRef here: the caller's reference now belongs to this handle, so the
            // caller must not release it as well.
            this.mnpFace = (IntPtr)npThread;
        }
    }

    public partial class PassportHandle
    {
        public PassportHandle(PassportHandle pTarget)
        {
            this.mnpFace = Faces.Share(pTarget.mnpFace);
        }

        /// <summary>Takes over the reference the caller holds.</summary>
        internal unsafe PassportHandle(Passport.Main* npPassport)
        {
            this.mnpFace = (IntPtr)npPassport;
        }
    }

    public partial class OtpModuleHandle
    {
        public OtpModuleHandle(OtpModuleHandle pTarget)
        {
            this.mnpFace = Faces.Share(pTarget.mnpFace);
        }

        /// <summary>Takes over the reference the caller holds.</summary>
        internal unsafe OtpModuleHandle(global::Otp.OtpModule* npModule)
        {
            this.mnpFace = (IntPtr)npModule;
        }
    }

    public partial class OtpTokenHandle
    {
        public OtpTokenHandle(OtpTokenHandle pTarget)
        {
            this.mnpFace = Faces.Share(pTarget.mnpFace);
        }

        /// <summary>Takes over the reference the caller holds.</summary>
        internal unsafe OtpTokenHandle(global::Otp.Token* npToken)
        {
            this.mnpFace = (IntPtr)npToken;
        }
    }

    public partial class ElevatedInfo
    {
        public ElevatedInfo(ElevatedInfo pTarget)
        {
            this.mnpFace = Faces.Share(pTarget.mnpFace);
        }

        /// <summary>Takes over the reference the caller holds.</summary>
        internal unsafe ElevatedInfo(BaseFace* npElevated)
        {
            this.mnpFace = (IntPtr)npElevated;
        }
    }

    public partial class ClientInfoOverrider
    {
        public ClientInfoOverrider(ClientInfoOverrider pTarget)
        {
            this.mnpFace = Faces.Share(pTarget.mnpFace);
        }
    }
}

namespace LandeLix.Otp
{
    [Flags]
    public enum ModuleType : uint
    {
        OTP_MOD_RSA_SECURID_CR = NativeInfra.OtpModuleImpl.TypeRsa,
        OTP_MOD_OATH_TOTP_CR = NativeInfra.OtpModuleImpl.TypeOath,
        /// <summary>
        /// OTP_MOD_ALL is the bitwise union of both module types, for filters that accept any
        /// module.
        /// </summary>
        OTP_MOD_ALL = OTP_MOD_RSA_SECURID_CR | OTP_MOD_OATH_TOTP_CR
    }

    [Flags]
    public enum ModuleStorageType : uint
    {
        OTP_STORAGE_SOFTWARE = NativeInfra.OtpModuleImpl.StorageSoftware,
        /// <summary>
        /// Software is the only storage type, so the all-storage flag equals it.
        /// </summary>
        OTP_STORAGE_ALL = OTP_STORAGE_SOFTWARE
    }
}
