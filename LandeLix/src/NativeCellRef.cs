/// <summary>
/// An 8-byte native value type, fully covered by its long field, whose copy and destroy steps pass
/// raw pointers to Module1.cnr and Module1.ReleaseFaceCg.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(64)]
public struct NativeCellRef
{
    long storage;

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CopyFrom(NativeCellRef* h, NativeCellRef* p)
        => Module1.cnr(h, p);

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void Destroy(NativeCellRef* h)
        => Module1.ReleaseFaceCg(h);
}
