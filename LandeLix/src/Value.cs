/// <summary>
/// A 12-byte native value type whose int field names only its first 4 bytes; CopyFrom and Destroy
/// forward raw pointers to Module1.bwt and Module1.bxa.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 12)]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.MiscellaneousBits(64)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct Value
{
    int storage;

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void CopyFrom(Value* h, Value* p)
        => Module1.bwt(h, p);

    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void Destroy(Value* h)
        => Module1.bxa(h);
}
