/// <summary>
/// Opaque 39-byte native layout; the long field names only its first 8 bytes, leaving 31 unnamed.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 39)]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
[System.Runtime.CompilerServices.NativeCppClass]
internal struct NativeIndexState
{
    long storage;
}
