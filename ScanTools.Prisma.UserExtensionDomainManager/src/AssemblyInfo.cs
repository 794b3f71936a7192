using System;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// What the reflection domain finds in an extension assembly.
    /// </summary>
    public interface IAssemblyInfo
    {
        String FullName { get; }
        Boolean ExceptionOccurred { get; }
        String ExceptionMessage { get; }
        /// <summary>The assembly carries the UserExtension attribute.</summary>
        Boolean IsUserExtension { get; }
        String InfoMessage { get; }
        Boolean GacDeployed { get; }
        String PrivateBinPath { get; }
        /// <summary>The SdkLicenseKey attribute's key; null without one.</summary>
        String SdkLicenseKey { get; }
        /// <summary>An exported type has a constructor taking an engine.</summary>
        Boolean HasUserExtensionConstructor { get; }
    }

    /// <summary>
    /// Copied by value out of the reflection domain, so it outlives that domain's Unload.
    /// </summary>
    [Serializable]
    public class AssemblyInfo : IAssemblyInfo
    {
        public String FullName { get; set; }
        public Boolean ExceptionOccurred { get; set; }
        public String ExceptionMessage { get; set; }
        public Boolean IsUserExtension { get; set; }
        public String InfoMessage { get; set; }
        public Boolean GacDeployed { get; set; }
        public String PrivateBinPath { get; set; }
        public String SdkLicenseKey { get; set; }
        public Boolean HasUserExtensionConstructor { get; set; }
    }
}
