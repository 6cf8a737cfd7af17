/// <summary>
/// An 8-byte native value type whose long field spans it exactly; copying goes through Module1.cog
/// and destruction through Module1.ReleaseFaceCh, both on raw pointers.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(64)]
public struct NativeCellHandle
{
    long storage;

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CopyFrom(NativeCellHandle* h, NativeCellHandle* p)
        => Module1.cog(h, p);

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void Destroy(NativeCellHandle* h)
        => Module1.ReleaseFaceCh(h);
}
