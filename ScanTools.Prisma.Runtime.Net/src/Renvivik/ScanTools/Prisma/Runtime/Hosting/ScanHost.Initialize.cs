using System;
using System.IO.Ports;
using System.Reflection;

namespace Renvivik.ScanTools.Prisma.Runtime.Hosting
{
    public sealed partial class ScanHost
    {
        /// <summary>
        /// The licence check: the calling assembly's SdkLicenseKeyAttribute key must pass the licence
        /// decoder; only then does the host run stand-alone and create engines.
        /// </summary>
        private static void Initialize(Assembly callingAssembly)
        {
            var attribute = (SdkLicenseKeyAttribute)Attribute.GetCustomAttribute(callingAssembly, typeof(SdkLicenseKeyAttribute));
            Engine._SdkLicense = SdkLicense.Validate(attribute?.SdkLicenseKey);
            Engine._IsStandAlone = true;
        }

        private ScanEngine GetScanEngineCore(Runtime.ScannerSearchHints scannerSearchHints, Runtime.ScannerModel scannerModel, SerialPort serialPort)
        {
            EnsureSTA();

            ScanEngine se = ScanEngine.Create();
            se.ScannerFound += OnScannerFound;
            se.ScannerSearch += OnScannerSearch;
            se.ScannerSearchComplete += OnScannerSearchComplete;
            se.FindAndConfigureScanner(scannerSearchHints, scannerModel, serialPort);
            se._userData = _UserData;
            return se;
        }
    }
}
