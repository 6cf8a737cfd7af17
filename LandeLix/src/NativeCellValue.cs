/// <summary>
/// An 8-byte native value type whose one long field fills it; CopyFrom forwards both pointers to
/// Module1.cbb, and Destroy forwards its pointer to Module1.ReleaseFaceCj.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[Microsoft.VisualC.MiscellaneousBits(64)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
public struct NativeCellValue
{
    long storage;

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CopyFrom(NativeCellValue* h, NativeCellValue* p)
        => Module1.cbb(h, p);

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void Destroy(NativeCellValue* h)
    {
        Module1.ReleaseFaceCj(h);
    }
}
