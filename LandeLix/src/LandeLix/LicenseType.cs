namespace LandeLix
{
    /// <summary>
    /// Public enum, containing all possible license types returned by the licensing library.
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// Values run implicitly from 0, so LIC_COUNT gives the count only while it stays last.
        /// </summary>
        LIC_CUST,

        LIC_OEM,

        LIC_PSQL,

        LIC_OEM_EX,
        
        LIC_OEM_SMBIOS,

        LIC_SIMPLE_VIEW,

        LIC_SIMPLE_VIEW_EX,

        LIC_SIMPLE_VIEW_SMBIOS,

        //! Placeholder, which contains the total number of license types.
        LIC_COUNT,
    }
}
