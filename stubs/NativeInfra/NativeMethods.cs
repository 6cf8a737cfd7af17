// Stand-in for the native half of the mixed-mode LandeLix wrapper: allocation, the
// reference-counted native objects behind the handle classes, and the pointer types that
// LandeLix uses. Every native object is a block that starts with a BaseFace header: a
// reference count and the id of the managed object that plays the native object here.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

public struct BaseFace
{
    internal int mRefs;
    internal int mId;

    internal object Target => NativeMethods.Target(mId);
}

public struct InfraNative
{
    BaseFace mFace;

    public NativeInfra.Service Service => (NativeInfra.Service)mFace.Target;
}

public struct RawBlock08
{
    BaseFace mFace;
}

namespace ThreadNative
{
    public struct Thread
    {
        BaseFace mFace;

        public NativeInfra.Worker Worker => (NativeInfra.Worker)mFace.Target;
    }
}

namespace Bio
{
    public struct Image
    {
        BaseFace mFace;
    }
}

namespace Passport
{
    public struct Main
    {
        BaseFace mFace;

        public NativeInfra.UserRecord Record => (NativeInfra.UserRecord)mFace.Target;
    }
}

namespace Otp
{
    public struct OtpModule
    {
        BaseFace mFace;

        public NativeInfra.OtpModuleImpl Module => (NativeInfra.OtpModuleImpl)mFace.Target;
    }

    public struct Token
    {
        BaseFace mFace;

        public NativeInfra.TokenRecord Record => (NativeInfra.TokenRecord)mFace.Target;
    }
}

namespace msclr
{
    public static class _detail_class
    {
        public static readonly string _safe_true = "true";
        public static readonly string _safe_false = null;
    }
}

public static unsafe class NativeMethods
{
    static readonly Dictionary<int, object> sObjects = new Dictionary<int, object>();
    static int sNextId;

    public static void* @new(ulong size)
    {
        return NativeMemory.AllocZeroed((nuint)size);
    }

    public static void delete(void* p)
    {
        NativeMemory.Free(p);
    }

    public static InfraNative* ConstructInfra(InfraNative* p)
    {
        Attach((BaseFace*)p, NativeInfra.Service.Instance);
        return p;
    }

    /// <summary>Makes a native object for target, holding one reference.</summary>
    public static T* Create<T>(object target) where T : unmanaged
    {
        BaseFace* face = (BaseFace*)@new((ulong)sizeof(BaseFace));
        Attach(face, target);
        return (T*)face;
    }

    public static void AddRef(void* p)
    {
        Interlocked.Increment(ref ((BaseFace*)p)->mRefs);
    }

    /// <summary>Drops one reference and frees the block with the last one.</summary>
    public static void ReleaseFace(BaseFace* p)
    {
        if (Interlocked.Decrement(ref p->mRefs) == 0)
        {
            lock (sObjects)
            {
                sObjects.Remove(p->mId);
            }
            delete(p);
        }
    }

    /// <summary>Number of native objects alive.</summary>
    public static int LiveObjects
    {
        get
        {
            lock (sObjects)
            {
                return sObjects.Count;
            }
        }
    }

    internal static object Target(int id)
    {
        lock (sObjects)
        {
            return sObjects.TryGetValue(id, out object target) ? target : null;
        }
    }

    static void Attach(BaseFace* face, object target)
    {
        lock (sObjects)
        {
            face->mRefs = 1;
            face->mId = ++sNextId;
            sObjects[face->mId] = target;
        }
    }
}
