/*
 * Declares a 24-byte native value type whose copy and destroy steps forward raw pointers to
 * Module1.cmg and Module1.cmh.
 */
namespace SafeArchive
{
    [Microsoft.VisualC.MiscellaneousBits(65)]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 24)]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct MyFileSafeType
    {
        /// <summary>
        /// Names only the first 8 of the 24 bytes; the other 16 have no field name and are reached
        /// only through a pointer.
        /// </summary>
        long storage;

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyFrom(MyFileSafeType* h, MyFileSafeType* p)
            => Module1.cmg(h, p);

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Destroy(MyFileSafeType* h)
            => Module1.cmh(h);
    }
}
