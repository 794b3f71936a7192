// Stand-in for the scanning SDK's licence decoder (the native class that checks the key an assembly's
// SdkLicenseKeyAttribute carries). The licence server's keys can't be had here, so it refuses every key,
// always: ScanHost's licence check stays in force.
namespace CaldeviaGen
{
    public static class LicenseDecoder
    {
        /// <summary>False for every key.</summary>
        public static bool Decode(string key)
        {
            return false;
        }
    }
}
