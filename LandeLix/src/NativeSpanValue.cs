/// <summary>
/// An 8-byte native value type whose one long field fills it; copying goes through Module1.caz and
/// destruction through Module1.ReleaseFaceCx, both on raw pointers.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(64)]
internal struct NativeSpanValue
{
    long storage;

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CopyFrom(NativeSpanValue* h, NativeSpanValue* p)
        => Module1.caz(h, p);

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void Destroy(NativeSpanValue* h)
        => Module1.ReleaseFaceCx(h);
}
