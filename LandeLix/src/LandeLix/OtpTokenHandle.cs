/*
 * Holds one native pointer in mnpFace, exposes it as an Otp.Token* and frees it as a BaseFace*
 * through NativeMethods.ReleaseFace. Every disposal path, including OnFinalize and OnDestroy, ends
 * in Release, which clears the field first. As a result, only the first call frees anything.
 */
namespace LandeLix
{
    public partial class OtpTokenHandle : System.ICloneable, System.IDisposable
    {
        nint mnpFace;

        public virtual object Clone()
            => new OtpTokenHandle(this);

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

        unsafe void Release()
        {
            if (mnpFace != System.IntPtr.Zero)
            {
                void* h = mnpFace.ToPointer();
                // Zeroing ahead of ReleaseFace means a second Dispose, or a retry after a throwing
                // ReleaseFace, sees zero and skips the free.
                mnpFace = System.IntPtr.Zero;
                NativeMethods.ReleaseFace((BaseFace*)h);
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public unsafe global::Otp.Token* op_MemberSelection()
            => (global::Otp.Token*)mnpFace.ToPointer();
    }
}
