/// <summary>
/// Opaque 126-byte native layout with no methods; its long field names the first 8 bytes, leaving
/// 118 unnamed.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 126)]
[System.Runtime.CompilerServices.UnsafeValueType]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.DebugInfoInPDB]
[Microsoft.VisualC.MiscellaneousBits(65)]
internal struct NativeChannelState
{
    long storage;
}
