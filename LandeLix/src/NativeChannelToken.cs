/// <summary>
/// Opaque 28-byte native layout with no methods; its long field names the first 8 bytes, leaving 20
/// unnamed.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 28)]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeChannelToken
{
    long storage;
}
