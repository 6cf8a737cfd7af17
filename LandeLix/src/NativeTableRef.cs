/// <summary>
/// An 8-byte native value type fully covered by its long field; CopyFrom hands Module1.dbb both
/// pointers in order, and Destroy hands Module1.dbc its pointer.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(64)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct NativeTableRef
{
    long storage;

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CopyFrom(NativeTableRef* h, NativeTableRef* p)
        => Module1.dbb(h, p);

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void Destroy(NativeTableRef* h)
        => Module1.dbc(h);
}
