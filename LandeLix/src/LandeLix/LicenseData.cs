using System;

namespace LandeLix
{
    /// <summary>
    /// Public structure containing all license data.
    /// </summary>
    public class LicenseData
    {
        /// <summary>
        /// [out] Version ID of the current license scheme.
        /// </summary>
        public UInt32 LicVersion;

        /// <summary>
        /// [out] Type of the license.
        /// </summary>
        public LicenseType LicType;

        /// <summary>
        /// [out] Name of the registered user holding this license.
        /// </summary>
        public string UserName;

        /// <summary>
        /// [out] E-Mail address of the registered user holding this license.
        /// </summary>
        public string UserEmail;

        /// <summary>
        /// [out] Name of the application for which this license is valid.
        /// </summary>
        public string AppName;

        /// <summary>
        /// [out] Version of the application for which this license is valid.
        /// </summary>
        public UInt32 AppVersion;

        /// <summary>
        /// [out] Comment for this license.
        /// </summary>
        public string Comment;

        /// <summary>
        /// [out] Unique Identifier of this license.
        /// </summary>
        public Guid Guid;

        /// <summary>
        /// [out] Name of the OEM vendor.
        /// </summary>
        public string OemVendor;


        /// <summary>
        /// String fields stay null and Guid stays Guid.Empty until the licensing library fills
        /// them. Only the numeric fields and the type are set here.
        /// </summary>
        public LicenseData()
        {
            LicVersion = 0;
            // LIC_CUST is the first enum member (value 0), so this matches the field's default
            // value.
            LicType = LicenseType.LIC_CUST;
            AppVersion = 0;
        }
    }
}
