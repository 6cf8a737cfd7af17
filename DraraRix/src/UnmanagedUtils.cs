using System;
using System.Globalization;

namespace DraraRix
{
    /// <summary>
    /// Start-up calls into the library, made by the App constructor before any window exists.
    /// </summary>
    static class UnmanagedUtils
    {
        /// <summary>
        /// Creating the BioFrame singleton starts the library's infrastructure.
        /// </summary>
        public static void InfraInitialize()
        {
            LandeLix.BioFrame.GetBioFrame();
        }

        /// <summary>
        /// The service's LangId value, or the system's UI language when the service has none (0).
        /// </summary>
        public static int InfraGetLangId()
        {
            uint langId = LandeLix.BioFrame.GetBioFrame().GetValue("LangId", 0);

            if (langId != 0)
                return (int)langId;

            return CultureInfo.InstalledUICulture.LCID;
        }
    }
}
