/// <summary>
/// An 8-byte native value type whose long field spans it exactly; CopyFrom forwards both pointers
/// to Module1.cgh, and Destroy forwards its pointer to Module1.ReleaseFaceGe.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(64)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeRecordHandle
{
    long storage;

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CopyFrom(NativeRecordHandle* h, NativeRecordHandle* p)
        => Module1.cgh(h, p);

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void Destroy(NativeRecordHandle* h)
        => Module1.ReleaseFaceGe(h);
}
