/*
 * Holds one native pointer in mnpFace, hands it out as an Otp.OtpModule* and frees it as a
 * BaseFace* through NativeMethods.ReleaseFace. Dispose(true), Dispose(false) by way of OnFinalize,
 * and OnDestroy all end in Release. Whichever of them runs first frees the pointer, and later
 * calls find zero and do nothing.
 */
namespace LandeLix
{
    public partial class OtpModuleHandle : System.ICloneable, System.IDisposable
    {
        /// <summary>
        /// Zero means no native object is held, either never set or already released.
        /// </summary>
        nint mnpFace;

        public virtual object Clone()
            => new OtpModuleHandle(this);

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Release();
            else
                OnFinalize();
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        void OnDestroy()
        {
            Release();
        }

        void OnFinalize()
        {
            op_Implicit();
            Release();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string op_Implicit()
        => this != null && mnpFace != System.IntPtr.Zero ? msclr._detail_class._safe_true : msclr._detail_class._safe_false;

        [System.Runtime.CompilerServices.SpecialName]
        public unsafe global::Otp.OtpModule* op_MemberSelection()
            => (global::Otp.OtpModule*)mnpFace.ToPointer();

        [System.Runtime.CompilerServices.SpecialName]
        public OtpModuleHandle op_OnesComplement()
            => new OtpModuleHandle(this);

        unsafe void Release()
        {
            if (mnpFace != System.IntPtr.Zero)
            {
                void* h = mnpFace.ToPointer();
                // Cleared before the native call, so a repeated Release, or one after ReleaseFace
                // throws, never frees the same pointer twice.
                mnpFace = System.IntPtr.Zero;
                NativeMethods.ReleaseFace((BaseFace*)h);
            }
        }
    }
}
