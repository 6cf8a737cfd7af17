/// <summary>
/// Opaque 38-byte native layout; the long field names only its first 8 bytes, leaving 30 unnamed.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 38)]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeCursorToken
{
    long storage;
}
