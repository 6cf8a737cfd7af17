/// <summary>
/// Opaque 116-byte native layout with no methods; its long field names the first 8 bytes, leaving
/// 108 unnamed.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 116)]
[System.Runtime.CompilerServices.NativeCppClass]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
[System.Runtime.CompilerServices.UnsafeValueType]
internal struct NativeSessionState
{
    long storage;
}
