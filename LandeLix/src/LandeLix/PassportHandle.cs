/*
 * Holds one native pointer in mnpFace, exposes it as a Passport.Main* and frees it as a BaseFace*
 * through NativeMethods.ReleaseFace. Clone and op_OnesComplement both build a new PassportHandle
 * from this one. Dispose, OnFinalize and OnDestroy all end in Release, which frees the pointer
 * once and then leaves zero behind.
 */
namespace LandeLix
{
    public partial class PassportHandle : System.ICloneable, System.IDisposable
    {
        nint mnpFace;

        public virtual object Clone()
            => new PassportHandle(this);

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
                // The field is cleared before the native free, so repeating Release, or calling it
                // after ReleaseFace threw, frees nothing further.
                mnpFace = System.IntPtr.Zero;
                NativeMethods.ReleaseFace((BaseFace*)h);
            }
        }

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

        [System.Runtime.CompilerServices.SpecialName]
        public unsafe Passport.Main* op_MemberSelection()
            => (Passport.Main*)mnpFace.ToPointer();

        [System.Runtime.CompilerServices.SpecialName]
        public PassportHandle op_OnesComplement()
            => new PassportHandle(this);
    }
}
