/// <summary>
/// An 8-byte native value type whose long field spans it exactly; CopyFrom forwards both pointers
/// to Module1.caj, and Destroy forwards its pointer to Module1.ReleaseFaceCs.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(64)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeSpanHandle
{
    long storage;

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CopyFrom(NativeSpanHandle* h, NativeSpanHandle* p)
        => Module1.caj(h, p);

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void Destroy(NativeSpanHandle* h)
        => Module1.ReleaseFaceCs(h);
}
