/// <summary>
/// Opaque 34-byte native layout; the long field names only its first 8 bytes, leaving 26 unnamed.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 34)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct NativeStreamToken
{
    long storage;
}
