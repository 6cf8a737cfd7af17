/// <summary>
/// Opaque 45-byte native layout with no methods; its long field names the first 8 bytes, leaving 37
/// unnamed.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 45)]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct NativeSegmentToken
{
    long storage;
}
