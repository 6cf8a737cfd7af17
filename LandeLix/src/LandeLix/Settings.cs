/*
 * Settings keeps a location string and references to an ElevatedInfo and a ClientInfoOverrider,
 * and each teardown path it has (OnDestroy, OnFinalize, both Dispose branches) ends in DeElevate.
 * ElevatedInfo and ClientInfoOverrider each own one native pointer in mnpFace and free it as a
 * BaseFace* through NativeMethods.ReleaseFace. Their Release zeroes the field before freeing, so
 * repeated disposal frees nothing more. Both of their Dispose branches reach Release.
 */
using System;
using System.Runtime.InteropServices;

namespace LandeLix
{
    public partial class Settings : IDisposable
    {
        string mLocation;

        nint mpWorker;

        ElevatedInfo mpElevatedInfo;

        ClientInfoOverrider mpClientInfoOverrider;

        void OnDestroy()
        {
            DeElevate();
        }

        public Settings()
        {
            // Runs before any other member; every field stays at its default, so mLocation is null
            // until SetLocation is called.
            BioFrame.GetBioFrame();
        }

        public void SetLocation(string location)
        {
            mLocation = location;
        }

        void OnFinalize()
        {
            DeElevate();
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches reach DeElevate; the false branch gets there through OnFinalize.
            if (disposing)
                DeElevate();
            else
                OnFinalize();
        }

        public void Dispose()
        {
            Dispose(true);
            // Reached only after Dispose(true) returns, so if DeElevate throws, finalization is
            // not suppressed.
            GC.SuppressFinalize(this);
        }
    }

    public partial class ElevatedInfo : ICloneable, IDisposable
    {
        nint mnpFace;

        public virtual object Clone()
            => new ElevatedInfo(this);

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
        => this != null && mnpFace != IntPtr.Zero ? msclr._detail_class._safe_true : msclr._detail_class._safe_false;

        unsafe void Release()
        {
            if (mnpFace != IntPtr.Zero)
            {
                void* h = mnpFace.ToPointer();
                // Zeroed before ReleaseFace runs, so a second Release, or one after a throwing
                // ReleaseFace, finds nothing to free.
                mnpFace = IntPtr.Zero;
                NativeMethods.ReleaseFace((BaseFace*)h);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Release();
            else
                OnFinalize();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public partial class ClientInfoOverrider : ICloneable, IDisposable
    {
        nint mnpFace;

        public virtual object Clone()
            => new ClientInfoOverrider(this);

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
        => this != null && mnpFace != IntPtr.Zero ? msclr._detail_class._safe_true : msclr._detail_class._safe_false;

        unsafe void Release()
        {
            if (mnpFace != IntPtr.Zero)
            {
                void* h = mnpFace.ToPointer();
                // Follows the same clear-then-free order as ElevatedInfo.Release, for the same
                // reason.
                mnpFace = IntPtr.Zero;
                NativeMethods.ReleaseFace((BaseFace*)h);
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                Release();
            else
                OnFinalize();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
