/// <summary>
/// Opaque 36-byte native layout; the long field names only its first 8 bytes, leaving 28 unnamed.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 36)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct NativeLinkToken
{
    long storage;
}
