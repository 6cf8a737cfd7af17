/// <summary>
/// An 8-byte native value type, fully covered by its long field, whose copy and destroy steps pass
/// raw pointers to Module1.bzz and Module1.ReleaseFaceCo.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(64)]
internal struct NativeSpanRef
{
    long storage;

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CopyFrom(NativeSpanRef* h, NativeSpanRef* p)
        => Module1.bzz(h, p);

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void Destroy(NativeSpanRef* h)
        => Module1.ReleaseFaceCo(h);
}
