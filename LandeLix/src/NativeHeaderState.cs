/*
 * Opaque 101-byte native layout; its long field names only the first 8 bytes.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 101)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeHeaderState
{
    long storage;
}
