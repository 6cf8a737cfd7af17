internal partial class Module1 {
    internal static unsafe ThreadNative.TimeType* InitTickCountStamp(ThreadNative.TimeType* h) {
        *(int*)h = 0;
        uint p;
        do {
            // The int cast keeps all 32 bits, so a reading such as 0x80000000 is stored as a
            // negative int with the same bit pattern.
            p = GetTickCount();
            *(int*)h = (int)p;
        } while (p == 0u || p == uint.MaxValue);
        // Returns h so the caller can chain the call. By this point the first four bytes hold the
        // accepted reading.
        return h;
    }

    /// <summary>
    /// Makes h share rOther's data block. The first eight bytes of rOther are read as a pointer,
    /// ddj is called on it when it is non-null, and the same pointer is stored in h. The earlier
    /// contents of h are overwritten without going to bwm, unlike ReplaceBinary, so h should not
    /// hold a block that still needs releasing.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Binary* AssignBinary(Binary* h, Binary* rOther) {
        Binary.DataType* p = (Binary.DataType*)*(long*)rOther;
        // A null pointer means rOther is empty. h then becomes empty too, and ddj is skipped.
        if (p != null) {
            ddj((int*)p);
        }
        *(long*)h = (long)p;
        return h;
    }

    /// <summary>
    /// Copies the identifier in p into h by viewing both as NativeString and delegating to ddo.
    /// This relies on a Clsid being usable as a NativeString at the same address.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe Clsid* AssignClsid(Clsid* h, Clsid* p) {
        ddo((NativeString*)h, (NativeString*)p);
        return h;
    }

    internal static void RunStaticInitializers() {
        bvv();
    }

    /// <summary>
    /// Registers bvx through _atexit_m so that it runs at process exit. Each call adds another
    /// registration.
    /// </summary>
    internal static unsafe void RegisterExitCleanup() {
        _atexit_m((delegate*<void>)(&bvx));
    }

    /// <summary>
    /// Overwrites the shared static oz with ddn's result each time it is called.
    /// </summary>
    internal static void InitGlobalState() {
        oz = ddn();
    }

    /// <summary>
    /// Registers bwd for process exit in the same way as RegisterExitCleanup.
    /// </summary>
    internal static unsafe void RegisterSecondaryExitCleanup() {
        _atexit_m((delegate*<void>)(&bwd));
    }

    /// <summary>
    /// Fills h from a raw buffer. For size 0 the slot is zeroed and data is never read, so data may
    /// be null in that case. Otherwise dgx returns a destination of size bytes tied to h, and the
    /// buffer is copied into it; for example, size 4 copies exactly four bytes.
    /// </summary>
    internal static unsafe Binary* AssignBinaryFromBuffer(Binary* h, void* data, uint size) {
        if (size == 0u) {
            *(long*)h = 0L;
        } else {
            // memcpy does no checking, so data must be readable for size bytes and the area dgx
            // returns must hold at least size bytes.
            memcpy((void*)dgx(h, size), data, size);
        }
        return h;
    }

    /// <summary>
    /// Replaces h's block with rOther's. The old pointer is saved first, then the new one goes to
    /// ddj and is stored, and only then does the old one go to bwm. Because ddj always runs before
    /// bwm, assigning a holder to itself passes the shared pointer to ddj before bwm sees it.
    /// </summary>
    internal static unsafe Binary* ReplaceBinary(Binary* h, Binary* rOther) {
        long r = *(long*)h;
        Binary.DataType* p = (Binary.DataType*)*(long*)rOther;
        if (p != null) {
            ddj((int*)p);
        }
        *(long*)h = (long)p;
        // bwm receives the saved pointer even when it is zero, that is, when h was empty.
        bwm(r);
        return h;
    }

    /// <summary>
    /// Picks one of two ways to assign. When bwh(h) is true, h takes rSource's pointer exactly as
    /// ReplaceBinary does. Otherwise bwj writes a copy of rSource's bytes into h, with the length
    /// taken from bwi.
    /// </summary>
    internal static unsafe Binary* AssignBinaryOrCopy(Binary* h, Binary* rSource) {
        if (bwh(h)) {
            long r = *(long*)h;
            Binary.DataType* p = (Binary.DataType*)*(long*)rSource;
            if (p != null) {
                ddj((int*)p);
            }
            *(long*)h = (long)p;
            bwm(r);
        } else {
            // The 12-byte offset skips the block header, matching GetBinaryDataPointer: a block at
            // address 0x1000 has its bytes starting at 0x100C.
            bwj(h, *(long*)rSource + 12L, bwi(rSource));
        }
        return h;
    }

    /// <summary>
    /// Passes the stored pointer to bwm. The slot keeps its old value afterwards.
    /// </summary>
    internal static unsafe void ReleaseBinary(Binary* h) {
        bwm(*(long*)h);
    }

    /// <summary>
    /// Like AssignClsid, but the source is already a NativeString.
    /// </summary>
    internal static unsafe Clsid* AssignClsidFromId(Clsid* h, NativeString* rId) {
        ddo((NativeString*)h, rId);
        return h;
    }

    /// <summary>
    /// Variant of the ddo assignment that takes a character pointer instead of a NativeString.
    /// </summary>
    internal static unsafe Clsid* AssignClsidFromText(Clsid* h, char* pId) {
        ddo((NativeString*)h, pId);
        return h;
    }

    /// <summary>
    /// Builds h from a factory identifier and a text identifier in one bwo call, writing the result
    /// into h in place.
    /// </summary>
    internal static unsafe Clsid* AssignClsidFromFactoryAndText(Clsid* h, NativeString* rFactoryId, char* pId) {
        bwo((NativeString*)h, rFactoryId, pId);
        return h;
    }

    /// <summary>
    /// Passes h, viewed as a NativeString, to deq.
    /// </summary>
    internal static unsafe void ReleaseClsid(Clsid* h) {
        deq((NativeString*)h);
    }

    internal static unsafe void ReleaseValue(Value* h) {
        bxa(h);
    }

    /// <summary>
    /// Releases the contents, then frees the holder if bit 0 of p is set. bwm always gets the
    /// stored pointer, and the holder's own storage goes to delete only when that bit is set. So p
    /// = 1 or 3 frees the holder, while p = 0 or 2 releases only its contents. h is returned either
    /// way; after a free it no longer points to live memory.
    /// </summary>
    internal static unsafe void* DestroyBinary(Binary* h, uint p) {
        bwm(*(long*)h);
        if ((p & 1u) != 0u) {
            delete((void*)h);
        }
        return (void*)h;
    }

    /// <summary>
    /// Follows the same flag rule as DestroyBinary. The held face is released through
    /// ReleaseHandleHolder before the optional delete.
    /// </summary>
    internal static unsafe void* DestroyHandleHolder(NativeHandle* h, uint p) {
        ReleaseHandleHolder(h);
        if ((p & 1u) != 0u) {
            delete((void*)h);
        }
        return (void*)h;
    }

    /// <summary>
    /// Returns the Win32 FreeLibrary result unchanged: nonzero on success and zero on failure.
    /// </summary>
    internal static unsafe int FreeLibraryWithCheck(HINSTANCE__* h) {
        return FreeLibrary(h);
    }

    /// <summary>
    /// Empty body; no state is touched.
    /// </summary>
    internal static unsafe void ReleaseRunnable(ThreadNative.Runnable* h) {
    }

    internal static unsafe void DisposeRunnable(ThreadNative.Runnable* h) {
    }

    /// <summary>
    /// Forwards to bxs. The bool crosses as a single byte (U1), with true as 1.
    /// </summary>
    internal static unsafe uint QueryPolicyValue(NativeString* rPolicy, uint defaultValue, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bImpersonate) {
        return bxs(rPolicy, defaultValue, bImpersonate);
    }

    /// <summary>
    /// new string(char*) copies characters up to the first null character. The managed result no
    /// longer depends on the native buffer once this returns.
    /// </summary>
    internal static unsafe string ToManagedString(NativeString* rString) {
        return new string(del(rString));
    }

    /// <summary>
    /// Empty body; no state is touched.
    /// </summary>
    internal static unsafe void DisposeTutorialRunnable(LandeLix.TutorialRunnable* h) {
    }

    /// <summary>
    /// Same bit-0 rule as the other Destroy helpers, with bzp cleaning up the contents before the
    /// optional delete.
    /// </summary>
    internal static unsafe void* DestroyInfraNative(LandeLix.InfraNative* h, uint p) {
        bzp(h);
        if ((p & 1u) != 0u) {
            delete((void*)h);
        }
        return (void*)h;
    }

    /// <summary>
    /// Reads the first eight bytes of h as a BaseFace pointer and passes it to bwr when non-null.
    /// The slot keeps its value, unlike the TryReleaseFace helpers, which zero the slot before
    /// calling bwr.
    /// </summary>
    internal static unsafe void ReleaseHandleHolder(NativeHandle* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Delegates the assignment to cbz with the pointer stored in r. Whether h's previous face is
    /// released depends on cbz.
    /// </summary>
    internal static unsafe NativeHandle* AssignHandleHolder(NativeHandle* h, NativeHandle* r) {
        cbz(h, *(long*)r);
        return h;
    }

    /// <summary>
    /// Closes the key through CloseRegistryKey, which also zeroes the slot.
    /// </summary>
    internal static unsafe void CloseKeyHandle(RawBlock04* h) {
        CloseRegistryKey(h);
    }

    /// <summary>
    /// The slot is zeroed before ccu runs, so ccu always starts from an empty holder rather than
    /// from leftover memory.
    /// </summary>
    internal static unsafe RawBlock12* InitFaceFromClsid(RawBlock12* h, NativeString* rClsid) {
        *(long*)h = 0L;
        ccu(h, rClsid);
        return h;
    }

    /// <summary>
    /// Non-clearing release for this holder type; TryReleaseFaceDc is the variant that empties the
    /// slot.
    /// </summary>
    internal static unsafe void ReleaseFaceDc(RawBlock12* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Non-clearing release; TryReleaseFaceCp is the clearing variant.
    /// </summary>
    internal static unsafe void ReleaseFaceCp(RawBlock50* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Same non-clearing pattern; this type has no clearing variant in this class.
    /// </summary>
    internal static unsafe void ReleaseFaceCq(RawBlock49* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceDf(RawBlock48* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceCe(RawBlock08* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceCr(RawBlock07* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceDi(RawBlock06* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Also reached from ReleaseStreamBase, which views a StreamBase as this holder type.
    /// </summary>
    internal static unsafe void ReleaseFaceCs(NativeSpanHandle* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceDl(RawBlock34* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceDn(RawBlock27* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceCu(RawBlock41* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceDq(RawBlock40* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceCv(RawBlock42* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceCi(RawBlock46* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Returns true when both holders store the same pointer. Otherwise ccb is called with h and
    /// the other pointer, and the result is true only if ccb returns 0. Because of &amp;&amp;, ccb
    /// is skipped whenever the pointers match; for example, two empty holders compare equal without
    /// any call.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSameFaceCi(RawBlock46* h, RawBlock46* rp) {
        int p;
        long r = *(long*)rp;
        if (*(long*)h != r && ccb(h, r) != 0) {
            p = 0;
        } else {
            p = 1;
        }
        return (byte)p != 0;
    }

    /// <summary>
    /// Stores the module handle directly. Any handle already in the slot is overwritten without
    /// going to ccc.
    /// </summary>
    internal static unsafe RawBlock03* SetLibraryHandle(RawBlock03* h, HINSTANCE__* v) {
        *(long*)h = (long)v;
        return h;
    }

    internal static unsafe void ReleaseLibraryHandle(RawBlock03* h) {
        // ccc receives the holder itself, not the handle value.
        ccc(h);
    }

    /// <summary>
    /// Reads back the value that SetLibraryHandle stored.
    /// </summary>
    internal static unsafe HINSTANCE__* GetLibraryHandle(RawBlock03* h) {
        return (HINSTANCE__*)*(long*)h;
    }

    internal static unsafe void ReleaseFaceCx(NativeSpanValue* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceCj(NativeCellValue* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceDs(RawBlock63* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Returns the holder's own address as a number, not the value it contains.
    /// </summary>
    internal static unsafe ulong AddressOfDt(ScrollState* h) {
        return (ulong)h;
    }

    internal static unsafe void ReleaseFaceDu(RawBlock18* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceCw(RawBlock45* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceDv(RawBlock65* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Same as AddressOfDt for a MeshVertex address.
    /// </summary>
    internal static unsafe ulong AddressOfDw(MeshVertex* h) {
        return (ulong)h;
    }

    internal static unsafe void ReleaseFaceDx(RawBlock20* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceDy(RawBlock56* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Zeroes the slot before cdk fills it, following the same rule as InitFaceFromClsid.
    /// </summary>
    internal static unsafe RawBlock59* InitFaceEfFromClsid(RawBlock59* h, NativeString* rClsid) {
        *(long*)h = 0L;
        cdk(h, rClsid);
        return h;
    }

    internal static unsafe void ReleaseFaceEf(RawBlock59* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Zeroes the slot before cdl fills it.
    /// </summary>
    internal static unsafe RawBlock61* InitFaceEkFromClsid(RawBlock61* h, NativeString* rClsid) {
        *(long*)h = 0L;
        cdl(h, rClsid);
        return h;
    }

    internal static unsafe void ReleaseFaceEk(RawBlock61* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Closes the stored key only when it is nonzero, then zeroes the slot either way, so a second
    /// call does nothing. For example, a slot holding 0 skips RegCloseKey and stays 0.
    /// RegCloseKey's return code is discarded.
    /// </summary>
    internal static unsafe void CloseRegistryKey(RawBlock04* h) {
        ulong p = (ulong)(*(long*)h);
        if ((byte)(p == 0ul ? 1 : 0) == 0) {
            RegCloseKey(p);
        }
        *(long*)h = 0L;
    }

    /// <summary>
    /// Moves the pointer out and zeroes the slot before calling bwr, so the holder already reads as
    /// empty while bwr runs. Returns bwr's result, or false without any call when the slot was
    /// empty.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReleaseFaceCx(NativeSpanValue* h) {
        ulong p;
        bool r = false;
        p = (ulong)(*(long*)h);
        if (p != 0ul) {
            ulong s = p;
            *(long*)h = 0L;
            r = bwr(s);
        }
        return r;
    }

    /// <summary>
    /// Deletes while tolerating null: a null h is ignored. Otherwise DestroyEq with flag 1 releases
    /// the contents and frees the object.
    /// </summary>
    internal static unsafe void DisposeEq(ColorPalette* h) {
        if (h != null) {
            DestroyEq(h, 1u);
        }
    }

    /// <summary>
    /// Same null check, freeing through DestroyEr.
    /// </summary>
    internal static unsafe void DisposeEr(FontDescriptor* h) {
        if (h != null) {
            DestroyEr(h, 1u);
        }
    }

    /// <summary>
    /// Bit 0 of p decides whether the object is freed after ReleaseEq, as in DestroyBinary.
    /// </summary>
    internal static unsafe void* DestroyEq(ColorPalette* h, uint p) {
        ReleaseEq(h);
        if ((p & 1u) != 0u) {
            delete((void*)h);
        }
        return (void*)h;
    }

    internal static unsafe void* DestroyEr(FontDescriptor* h, uint p) {
        ReleaseEr(h);
        if ((p & 1u) != 0u) {
            delete((void*)h);
        }
        return (void*)h;
    }

    /// <summary>
    /// Release runs through a chain of views at one address: the ColorPalette is treated as a
    /// ScrollState, which ReleaseDt then treats as an IdentifyRunnable passed to cco.
    /// </summary>
    internal static unsafe void ReleaseEq(ColorPalette* h) {
        ReleaseDt((ScrollState*)h);
    }

    /// <summary>
    /// Same chain for a FontDescriptor, viewed as a MeshVertex and then as a TutorialRunnable
    /// passed to ccp.
    /// </summary>
    internal static unsafe void ReleaseEr(FontDescriptor* h) {
        ReleaseDw((MeshVertex*)h);
    }

    internal static unsafe void ReleaseDt(ScrollState* h) {
        cco((LandeLix.IdentifyRunnable*)h);
    }

    internal static unsafe void ReleaseDw(MeshVertex* h) {
        ccp((LandeLix.TutorialRunnable*)h);
    }

    /// <summary>
    /// Rebuilds the GCHandle from the stored number, frees it, and zeroes the slot so the freed
    /// handle value is not kept. The slot must hold a handle made by AllocGcHandleEs.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandleEs(TokenCache* h) {
        nint p = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)p;
        r.Free();
        *(long*)h = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandleEt(NativeRecordRef* h) {
        nint p = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)p;
        r.Free();
        *(long*)h = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandleEu(GlyphRun* h) {
        nint p = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)p;
        r.Free();
        *(long*)h = 0L;
    }

    /// <summary>
    /// Clearing release: empties the slot before bwr and returns false if the slot was already
    /// empty.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReleaseFaceDc(RawBlock12* h) {
        ulong p;
        bool r = false;
        p = (ulong)(*(long*)h);
        if (p != 0ul) {
            ulong s = p;
            *(long*)h = 0L;
            r = bwr(s);
        }
        return r;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReleaseFaceCp(RawBlock50* h) {
        ulong p;
        bool r = false;
        p = (ulong)(*(long*)h);
        if (p != 0ul) {
            ulong s = p;
            *(long*)h = 0L;
            r = bwr(s);
        }
        return r;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReleaseFaceDf(RawBlock48* h) {
        ulong p;
        bool r = false;
        p = (ulong)(*(long*)h);
        if (p != 0ul) {
            ulong s = p;
            *(long*)h = 0L;
            r = bwr(s);
        }
        return r;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReleaseFaceDi(RawBlock06* h) {
        ulong p;
        bool r = false;
        p = (ulong)(*(long*)h);
        if (p != 0ul) {
            ulong s = p;
            *(long*)h = 0L;
            r = bwr(s);
        }
        return r;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReleaseFaceDq(RawBlock40* h) {
        ulong p;
        bool r = false;
        p = (ulong)(*(long*)h);
        if (p != 0ul) {
            ulong s = p;
            *(long*)h = 0L;
            r = bwr(s);
        }
        return r;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReleaseFaceCv(RawBlock42* h) {
        ulong p;
        bool r = false;
        p = (ulong)(*(long*)h);
        if (p != 0ul) {
            ulong s = p;
            *(long*)h = 0L;
            r = bwr(s);
        }
        return r;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReleaseFaceDy(RawBlock56* h) {
        ulong p;
        bool r = false;
        p = (ulong)(*(long*)h);
        if (p != 0ul) {
            ulong s = p;
            *(long*)h = 0L;
            r = bwr(s);
        }
        return r;
    }

    /// <summary>
    /// Clearing variant of ReleaseFaceEf, following the same rules as TryReleaseFaceCx.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReleaseFaceEf(RawBlock59* h) {
        ulong p;
        bool r = false;
        p = (ulong)(*(long*)h);
        if (p != 0ul) {
            ulong s = p;
            *(long*)h = 0L;
            r = bwr(s);
        }
        return r;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReleaseFaceEk(RawBlock61* h) {
        ulong p;
        bool r = false;
        p = (ulong)(*(long*)h);
        if (p != 0ul) {
            ulong s = p;
            *(long*)h = 0L;
            r = bwr(s);
        }
        return r;
    }

    /// <summary>
    /// Releases the held face as ReleaseFaceCo does, then applies the usual bit-0 delete flag.
    /// </summary>
    internal static unsafe void* DestroyCo(NativeSpanRef* h, uint p) {
        BaseFace* r = (BaseFace*)*(long*)h;
        if (r != null) {
            bwr(r);
        }
        if ((p & 1u) != 0u) {
            delete((void*)h);
        }
        return (void*)h;
    }

    /// <summary>
    /// The mutex storage is passed directly as a Win32 critical section. Under Win32 rules it must
    /// not be owned when deleted, and it cannot be entered again unless it is re-initialized.
    /// </summary>
    internal static unsafe void DeleteMutexSection(ThreadNative.Mutex* h) {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)h);
    }

    /// <summary>
    /// Zeroes only the first four bytes of the value and leaves the rest as it was.
    /// </summary>
    internal static unsafe Value* ResetValue(Value* h) {
        *(int*)h = 0;
        return h;
    }

    internal static unsafe void DisposeCallbackObserver(LandeLix.CallbackObserver* h) {
    }

    internal static unsafe void ReleaseFaceDj(RawBlock43* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceCo(NativeSpanRef* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceDh(RawBlock11* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceGe(NativeRecordHandle* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Delegates to chr with the pointer stored in r. Handling of h's old face depends on chr.
    /// </summary>
    internal static unsafe NativeRecordHandle* AssignFaceGe(NativeRecordHandle* h, NativeRecordHandle* r) {
        chr(h, *(long*)r);
        return h;
    }

    internal static unsafe void ReleaseFaceGg(RawBlock09* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its numeric value in the first eight
    /// bytes of h. SetGcHandleEsTarget fills the target later, and FreeGcHandleEs releases the
    /// handle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe TokenCache* AllocGcHandleEs(TokenCache* h) {
        System.IntPtr p = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(long*)h = (long)p.ToPointer();
        return h;
    }

    /// <summary>
    /// Replaces the target of the existing handle in place. No new handle is made, so the number
    /// stored in h stays the same.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe TokenCache* SetGcHandleEsTarget(TokenCache* h, LandeLix.UserReadyDelegate t) {
        nint p = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)p;
        r.Target = (object)t;
        return h;
    }

    /// <summary>
    /// Returns null while no target is set. A target of another type causes an InvalidCastException
    /// at the cast.
    /// </summary>
    internal static unsafe LandeLix.UserReadyDelegate GetUserReadyDelegate(TokenCache* h) {
        nint p = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)p;
        return (LandeLix.UserReadyDelegate)r.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe NativeRecordRef* AllocGcHandleEt(NativeRecordRef* h) {
        System.IntPtr p = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(long*)h = (long)p.ToPointer();
        return h;
    }

    /// <summary>
    /// Allocates the handle with its target already set, combining AllocGcHandleEt and
    /// SetGuiEventTarget.
    /// </summary>
    internal static unsafe NativeRecordRef* AllocGcHandleEtWithTarget(NativeRecordRef* h, LandeLix.GuiEventDelegate t) {
        System.IntPtr p = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)t);
        *(long*)h = (long)p.ToPointer();
        return h;
    }

    /// <summary>
    /// Copy assignment: a second, separate handle is allocated for the same delegate. Each holder
    /// then owns its own handle, and each must be freed on its own. Whatever h held before is
    /// overwritten without being freed.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeRecordRef* CopyGcHandleEt(NativeRecordRef* h, NativeRecordRef* r) {
        nint p = new System.IntPtr(*(long*)r);
        System.IntPtr s;
        System.Runtime.InteropServices.GCHandle t = (System.Runtime.InteropServices.GCHandle)p;
        s = (nint)System.Runtime.InteropServices.GCHandle.Alloc(t.Target);
        *(long*)h = (long)s.ToPointer();
        return h;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe NativeRecordRef* SetGuiEventTarget(NativeRecordRef* h, LandeLix.GuiEventDelegate t) {
        nint p = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)p;
        r.Target = (object)t;
        return h;
    }

    internal static unsafe LandeLix.GuiEventDelegate GetGuiEventDelegate(NativeRecordRef* h) {
        nint p = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)p;
        return (LandeLix.GuiEventDelegate)r.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GlyphRun* AllocGcHandleEu(GlyphRun* h) {
        System.IntPtr p = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(long*)h = (long)p.ToPointer();
        return h;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe GlyphRun* SetTutorGuiEventTarget(GlyphRun* h, LandeLix.TutorGuiEventDelegate t) {
        nint p = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)p;
        r.Target = (object)t;
        return h;
    }

    internal static unsafe LandeLix.TutorGuiEventDelegate GetTutorGuiEventDelegate(GlyphRun* h) {
        nint p = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)p;
        return (LandeLix.TutorGuiEventDelegate)r.Target;
    }

    /// <summary>
    /// Same allocation pattern as AllocGcHandleEs; the target is filled later by
    /// SetFingerFinishedTarget.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe SpriteSheet* AllocGcHandleGh(SpriteSheet* h) {
        System.IntPtr p = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(long*)h = (long)p.ToPointer();
        return h;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandleGh(SpriteSheet* h) {
        nint p = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)p;
        r.Free();
        *(long*)h = 0L;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe SpriteSheet* SetFingerFinishedTarget(SpriteSheet* h, LandeLix.AddFingerFinishedDelegate t) {
        nint p = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)p;
        r.Target = (object)t;
        return h;
    }

    internal static unsafe LandeLix.AddFingerFinishedDelegate GetFingerFinishedDelegate(SpriteSheet* h) {
        nint p = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)p;
        return (LandeLix.AddFingerFinishedDelegate)r.Target;
    }

    /// <summary>
    /// Delegates to cdt with the pointer stored in r.
    /// </summary>
    internal static unsafe NativeCellValue* AssignCj(NativeCellValue* h, NativeCellValue* r) {
        cdt(h, *(long*)r);
        return h;
    }

    internal static unsafe void ReleaseFaceGf(NativeRecordValue* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe ulong AddressOfGj(DocumentFrame* h) {
        return (ulong)h;
    }

    internal static unsafe void ReleaseFaceGk(RawBlock17* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceGl(RawBlock67* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe ulong AddressOfGm(VideoFrame* h) {
        return (ulong)h;
    }

    internal static unsafe void ReleaseFaceGn(RawBlock22* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Same null check as DisposeEq, freeing through DestroyGo.
    /// </summary>
    internal static unsafe void DisposeGo(WindowSettings* h) {
        if (h != null) {
            DestroyGo(h, 1u);
        }
    }

    internal static unsafe void DisposeGp(TextRange* h) {
        if (h != null) {
            DestroyGp(h, 1u);
        }
    }

    internal static unsafe void* DestroyGo(WindowSettings* h, uint p) {
        ReleaseGo(h);
        if ((p & 1u) != 0u) {
            delete((void*)h);
        }
        return (void*)h;
    }

    internal static unsafe void* DestroyGp(TextRange* h, uint p) {
        ReleaseGp(h);
        if ((p & 1u) != 0u) {
            delete((void*)h);
        }
        return (void*)h;
    }

    /// <summary>
    /// A WindowSettings is released as the DocumentFrame at the same address, which ReleaseGj
    /// passes to cfq as a CallbackObserver.
    /// </summary>
    internal static unsafe void ReleaseGo(WindowSettings* h) {
        ReleaseGj((DocumentFrame*)h);
    }

    /// <summary>
    /// A TextRange is released as a VideoFrame, which ReleaseGm passes to cid as a WaitRunnable.
    /// </summary>
    internal static unsafe void ReleaseGp(TextRange* h) {
        ReleaseGm((VideoFrame*)h);
    }

    internal static unsafe void ReleaseGj(DocumentFrame* h) {
        cfq((LandeLix.CallbackObserver*)h);
    }

    internal static unsafe void ReleaseGm(VideoFrame* h) {
        cid((LandeLix.WaitRunnable*)h);
    }

    /// <summary>
    /// The first eight bytes of h hold the critical section's address, and that value is passed on.
    /// Under Win32 rules the calling thread must have entered the section.
    /// </summary>
    internal static unsafe void LeaveCriticalSectionGr(ThreadNative.gr* h) {
        LeaveCriticalSection(*(long*)h);
    }

    /// <summary>
    /// Bit 0 of p decides whether the storage is deleted after cer.
    /// </summary>
    internal static unsafe void* DestroyEventType(Event.EventType* h, uint p) {
        cer(h);
        if ((p & 1u) != 0u) {
            delete((void*)h);
        }
        return (void*)h;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReleaseFaceDj(RawBlock43* h) {
        ulong p;
        bool r = false;
        p = (ulong)(*(long*)h);
        if (p != 0ul) {
            ulong s = p;
            *(long*)h = 0L;
            r = bwr(s);
        }
        return r;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReleaseFaceGg(RawBlock09* h) {
        ulong p;
        bool r = false;
        p = (ulong)(*(long*)h);
        if (p != 0ul) {
            ulong s = p;
            *(long*)h = 0L;
            r = bwr(s);
        }
        return r;
    }

    /// <summary>
    /// Same lookup as GetGuiEventDelegate.
    /// </summary>
    internal static unsafe LandeLix.GuiEventDelegate GetGuiEventDelegateFromHandle(NativeRecordRef* h) {
        nint p = new System.IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle r = (System.Runtime.InteropServices.GCHandle)p;
        return (LandeLix.GuiEventDelegate)r.Target;
    }

    /// <summary>
    /// Reverses all four bytes. For 0x11223344: p = 0x3344 and h = 0x1122. (ushort)(p &lt;&lt; 8) =
    /// 0x4400, which shifts to 0x440000, and p &amp; 0xFFFFFF00 keeps 0x3300. Shifting that union
    /// left 8 gives 0x44330000. Adding (ushort)(h &lt;&lt; 8) = 0x2200 and h &gt;&gt; 8 = 0x11
    /// gives 0x44332211.
    /// </summary>
    internal static uint SwapByteOrder(uint source) {
        ushort h;
        ushort p = (ushort)source;
        h = (ushort)(source >> 16);
        return ((uint)(ushort)(p << 8) << 8 | p & 4294967040u) << 8 | (ushort)(h << 8) | (uint)h >> 8;
    }

    /// <summary>
    /// Computes the same expression as SwapByteOrder, so 0x11223344 also becomes 0x44332211.
    /// Applying it twice returns the input.
    /// </summary>
    internal static uint ReverseByteOrder(uint source) {
        ushort h;
        ushort p = (ushort)source;
        h = (ushort)(source >> 16);
        return ((uint)(ushort)(p << 8) << 8 | p & 4294967040u) << 8 | (ushort)(h << 8) | (uint)h >> 8;
    }

    /// <summary>
    /// Passes dnf rOther's bytes, starting at its pointer plus 12, and the length bwi reports.
    /// dnf's integer result is returned unchanged; the two helpers below only test whether it is
    /// zero.
    /// </summary>
    internal static unsafe int CompareBinary(Binary* h, Binary* rOther) {
        void* p = (void*)(*(long*)rOther + 12L);
        return dnf(h, p, bwi(rOther));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreBinariesEqual(Binary* h, Binary* rOther) {
        // True exactly when dnf returned 0.
        return (byte)(CompareBinary(h, rOther) == 0 ? 1 : 0) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AreBinariesDifferent(Binary* h, Binary* rOther) {
        int p;
        if (CompareBinary(h, rOther) == 0) {
            p = 0;
        } else {
            p = 1;
        }
        return (byte)p != 0;
    }

    /// <summary>
    /// An empty holder maps to null; otherwise the 12-byte header is skipped. For example, a header
    /// at 0x2000 yields data at 0x200C.
    /// </summary>
    internal static unsafe byte* GetBinaryDataPointer(Binary* h) {
        ulong p = (ulong)(*(long*)h);
        ulong r;
        if (p != 0ul) {
            r = p + 12ul;
        } else {
            r = 0ul;
        }
        return (byte*)r;
    }

    internal static unsafe void WriteArchiveBytes(WriteArchive* h, void* pData, uint size, uint align) {
        // cjw reserves size bytes at the requested alignment inside the archive and returns their
        // address. size bytes from pData are then copied there.
        memcpy((void*)cjw(h, size, align), pData, size);
    }

    internal static unsafe WriteArchive* WriteArchiveInt(WriteArchive* rAr, int obj) {
        return cqf(rAr, obj);
    }

    internal static unsafe WriteArchive* WriteArchiveUInt(WriteArchive* rAr, uint obj) {
        return cqg(rAr, obj);
    }

    internal static unsafe ReadArchive* ReadArchiveUIntRef(ReadArchive* rAr, uint* rObj) {
        return cqh(rAr, rObj);
    }

    internal static unsafe WriteArchive* WriteArchiveUIntAlt(WriteArchive* rAr, uint obj) {
        return cqc(rAr, obj);
    }

    internal static unsafe ReadArchive* ReadArchiveUIntAlt(ReadArchive* rAr, uint* rObj) {
        return cqi(rAr, rObj);
    }

    internal static unsafe WriteArchive* WriteArchiveLong(WriteArchive* rAr, long obj) {
        return cqj(rAr, obj);
    }

    internal static unsafe ReadArchive* ReadArchiveLong(ReadArchive* rAr, long* rObj) {
        return cqk(rAr, rObj);
    }

    /// <summary>
    /// Encodes the bool as one byte, 1 for true and 0 for false, through cqd.
    /// </summary>
    internal static unsafe WriteArchive* WriteArchiveBool(WriteArchive* rAr, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool obj) {
        int p;
        if (!obj) {
            p = 0;
        } else {
            p = 1;
        }
        int h = p;
        return cqd(rAr, (byte)h);
    }

    /// <summary>
    /// Writes the length through cqc first, then the raw bytes with alignment 1, so a reader gets
    /// the count before the data. Both writes use the value bwi reports.
    /// </summary>
    internal static unsafe WriteArchive* WriteArchiveBinary(WriteArchive* rAr, Binary* rBinary) {
        cqc(rAr, bwi(rBinary));
        WriteArchiveBytes(rAr, (void*)GetBinaryDataPointer(rBinary), bwi(rBinary), 1u);
        return rAr;
    }

    internal static unsafe void DisposeSink(Io.Sink* h) {
    }

    /// <summary>
    /// A StreamBase is released as the NativeSpanHandle at the same address, through ReleaseFaceCs.
    /// </summary>
    internal static unsafe void ReleaseStreamBase(Io.File.StreamBase* h) {
        ReleaseFaceCs((NativeSpanHandle*)h);
    }

    /// <summary>
    /// Passes the archive's first eight bytes to bwm, as ReleaseBinary does for a binary holder.
    /// </summary>
    internal static unsafe void ReleaseWriteArchive(WriteArchive* h) {
        bwm(*(long*)h);
    }

    /// <summary>
    /// Empty body; no state is touched.
    /// </summary>
    internal static unsafe void DisposeOpenThread(LandeLix.OpenThread* h) {
    }

    internal static unsafe void ReleaseFaceHg(RawBlock24* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceHq(RawBlock23* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceHh(RawBlock26* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceHs(RawBlock25* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceCt(RawBlock28* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Stores p first, then passes the old pointer, if there was one, to bwr. p is stored as given,
    /// with no call made on it.
    /// </summary>
    internal static unsafe void ReplaceFaceCt(RawBlock28* h, Io.File.Source* p) {
        BaseFace* r = (BaseFace*)*(long*)h;
        *(long*)h = (long)p;
        if (r != null) {
            bwr(r);
        }
    }

    internal static unsafe void ReleaseFaceDk(RawBlock33* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceHi(RawBlock31* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Returns the holder's own address, like the other AddressOf helpers.
    /// </summary>
    internal static unsafe ulong AddressOfHv(TimeSpanInfo* h) {
        return (ulong)h;
    }

    internal static unsafe void ReleaseFaceHu(RawBlock15* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceDm(RawBlock32* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceDp(RawBlock29* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceHw(RawBlock30* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceHj(RawBlock38* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceHx(RawBlock37* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceHk(RawBlock36* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceHy(RawBlock35* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceCg(NativeCellRef* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Same rule as IsSameFaceCi: equal pointers give true without a call, and otherwise cpi
    /// returning 0 gives true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSameFaceCo(NativeSpanRef* h, NativeSpanRef* rp) {
        int p;
        long r = *(long*)rp;
        if (*(long*)h != r && cpi(h, r) != 0) {
            p = 0;
        } else {
            p = 1;
        }
        return (byte)p != 0;
    }

    internal static unsafe void ReleaseFaceDe(RawBlock44* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceIb(RawBlock62* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Returns the CalendarCell's own address as a number.
    /// </summary>
    internal static unsafe ulong AddressOfIc(CalendarCell* h) {
        return (ulong)h;
    }

    internal static unsafe void ReleaseFaceIe(RawBlock16* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceHb(RawBlock58* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Non-clearing release for this holder type; the slot keeps its value.
    /// </summary>
    internal static unsafe void ReleaseFaceCh(NativeCellHandle* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceHn(NativeBufferRef* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    internal static unsafe void ReleaseFaceIk(RawBlock39* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }

    /// <summary>
    /// Non-clearing release; the slot still holds the pointer after bwr returns.
    /// </summary>
    internal static unsafe void ReleaseFaceIp(RawBlock52* h) {
        BaseFace* p = (BaseFace*)*(long*)h;
        if (p != null) {
            bwr(p);
        }
    }
}
