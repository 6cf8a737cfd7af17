/// <summary>
/// Opaque 41-byte native layout; the long field names only its first 8 bytes, leaving 33 unnamed.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 41)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeIndexToken
{
    long storage;
}
