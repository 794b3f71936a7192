/*
 * Assembly-level attribute, allowed once per assembly, that carries an SDK license key string.
 */
using System;
using System.ComponentModel;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class SdkLicenseKeyAttribute : Attribute
    {
        /// <summary>
        /// Only the parameterless constructor leaves this placeholder text in place.
        /// </summary>
        public string SdkLicenseKey = "TODO: 14-character SDK license key goes here";

        public SdkLicenseKeyAttribute(string sdkLicenseKey)
        {
            this.SdkLicenseKey = sdkLicenseKey;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public SdkLicenseKeyAttribute()
        {
        }
    }
}
