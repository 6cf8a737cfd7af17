/// <summary>
/// An 8-byte native value type fully covered by its long field; CopyFrom hands Module1.coi both
/// pointers in the given order, and Destroy hands ReleaseFaceHn its pointer.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(64)]
internal struct NativeBufferRef
{
    long storage;

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CopyFrom(NativeBufferRef* h, NativeBufferRef* p)
        => Module1.coi(h, p);

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void Destroy(NativeBufferRef* h)
        => Module1.ReleaseFaceHn(h);
}
