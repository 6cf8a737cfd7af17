/*
 * Declares a 48-byte native value type whose copy and destroy steps pass raw pointers unchanged to
 * Module1.dhq and Module1.dhu.
 */
namespace Gui.AppLauncher
{
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
    [Microsoft.VisualC.MiscellaneousBits(65)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct TFingerRecordEx
    {
        /// <summary>
        /// Names only the first 8 of the 48 bytes; the other 40 have no field name and are reached
        /// only through a pointer.
        /// </summary>
        long storage;

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyFrom(TFingerRecordEx* h, TFingerRecordEx* p)
            => Module1.dhq(h, p);

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Destroy(TFingerRecordEx* h)
            => Module1.dhu(h);
    }
}
