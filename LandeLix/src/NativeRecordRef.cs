/// <summary>
/// An 8-byte native value type, fully covered by its long field, whose copy and destroy steps pass
/// raw pointers to Module1.CopyGcHandleEt and Module1.FreeGcHandleEt.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecordRef
{
    long storage;

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CopyFrom(NativeRecordRef* h, NativeRecordRef* p)
        => Module1.CopyGcHandleEt(h, p);

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void Destroy(NativeRecordRef* h)
        => Module1.FreeGcHandleEt(h);
}
