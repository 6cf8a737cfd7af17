/// <summary>
/// Opaque 104-byte native layout with no methods; its long field names the first 8 bytes, leaving
/// 96 unnamed.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 104)]
[System.Runtime.CompilerServices.NativeCppClass]
[System.Runtime.CompilerServices.UnsafeValueType]
[Microsoft.VisualC.MiscellaneousBits(65)]
[Microsoft.VisualC.DebugInfoInPDB]
internal struct NativeHeaderToken
{
    long storage;
}
