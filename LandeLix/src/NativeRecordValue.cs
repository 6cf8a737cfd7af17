/// <summary>
/// An 8-byte native value type whose one long field fills it; copying goes through Module1.cha and
/// destruction through Module1.ReleaseFaceGf, both on raw pointers.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(64)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct NativeRecordValue
{
    long storage;

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CopyFrom(NativeRecordValue* h, NativeRecordValue* p)
        => Module1.cha(h, p);

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void Destroy(NativeRecordValue* h)
        => Module1.ReleaseFaceGf(h);
}
