using System;

namespace ControlCenter.Infrastructure.Tools
{
    public static class Win7Tools
    {
        /// <summary>
        /// True on Windows 7 and later, where the Windows Biometric Framework holds the sensors.
        /// </summary>
        public static bool IsWinBio()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version >= new Version(6, 1);
        }

        /// <summary>
        /// True when the service itself drives the sensor, so its own functions (import and
        /// export, biometric settings) are available: always without the framework, and under it
        /// when the service reports a device of its own.
        /// </summary>
        public static bool IsTCWBF(string deviceInstanceId)
        {
            return !IsWinBio() || !String.IsNullOrEmpty(deviceInstanceId);
        }
    }
}
