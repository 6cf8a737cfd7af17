/*
 * Declares a 32-byte native value type; CopyFrom passes its two pointers to Module1.dho in the
 * order given, and Destroy passes its one pointer to Module1.dhv.
 */
namespace LandeLix.GenPwd
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 32)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(65)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct UGeneratedPassword
    {
        /// <summary>
        /// Covers the first 8 bytes; the remaining 24 bytes of the layout have no named field.
        /// </summary>
        long storage;

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyFrom(UGeneratedPassword* h, UGeneratedPassword* p)
            => Module1.dho(h, p);

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Destroy(UGeneratedPassword* h)
            => Module1.dhv(h);
    }
}
