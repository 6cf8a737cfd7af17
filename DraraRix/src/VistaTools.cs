using System;
using System.Runtime.InteropServices;

namespace onlyconnect
{
    public enum TOKEN_ELEVATION_TYPE
    {
        TokenElevationTypeDefault = 1,
        TokenElevationTypeFull = 2,
        TokenElevationTypeLimited = 3
    }

    public static class VistaTools
    {
        private const uint TOKEN_QUERY = 0x0008;
        private const int TokenElevationType = 18;

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetCurrentProcess();

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr processHandle, uint desiredAccess, out IntPtr tokenHandle);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool GetTokenInformation(IntPtr tokenHandle, int tokenInformationClass,
            out int tokenInformation, int tokenInformationLength, out int returnLength);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// True on Windows Vista and later, where UAC tokens exist.
        /// </summary>
        public static bool IsReallyVista()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6;
        }

        /// <summary>
        /// The elevation type of the process token. When the token cannot be read, the result is 0,
        /// which is none of the named types.
        /// </summary>
        public static TOKEN_ELEVATION_TYPE GetElevationType()
        {
            IntPtr token;
            int type = 0;
            int length;

            if (OpenProcessToken(GetCurrentProcess(), TOKEN_QUERY, out token))
            {
                if (!GetTokenInformation(token, TokenElevationType, out type, sizeof(int), out length))
                    type = 0;

                CloseHandle(token);
            }

            return (TOKEN_ELEVATION_TYPE)type;
        }
    }
}
