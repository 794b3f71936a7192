/*
 * Maps a ScannerModel value to a display name and a fixed set of capability flags, which are
 * filled once in the internal constructor and exposed as readonly fields. ToString returns only
 * the name, so an instance can be shown directly wherever a string is expected. Any flag that a
 * model's case does not set keeps its default of false.
 */
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public sealed class ScannerInfo
    {
        public readonly string Name;
        public readonly ScannerModel Model;
        public readonly bool SupportsFlexStacker;
        public readonly bool RequiresSpecialPC;
        public readonly bool IsSerialPortConfigurable;
        public readonly bool RequiresManualFeed;
        public readonly bool ImageCapable;
        public readonly bool DualStreamCapable;

        public sealed override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// The switch assigns Name and only the flags that are true for that model. For example,
        /// iNSIGHT700c sets ImageCapable, DualStreamCapable and SupportsFlexStacker, while
        /// RequiresSpecialPC, IsSerialPortConfigurable and RequiresManualFeed stay false.
        /// </summary>
        internal ScannerInfo(ScannerModel scannerModel)
        {
            this.Model = scannerModel;
            switch (scannerModel)
            {
                    #region Classic Scanners
                // Default gets a name but no capability flags.
                case ScannerModel.Default: { this.Name = "Default"; break; }
                // The OpScan 4ES, 6 and 8 cases, like iNSIGHT4ES_OMR below, mark the serial port
                // as configurable, while OpScan 16 sets no flag.
                case ScannerModel.Opscan4: { this.Name = "OpScan 4ES"; this.IsSerialPortConfigurable = true; break; }
                case ScannerModel.Opscan6: { this.Name = "OpScan 6"; this.IsSerialPortConfigurable = true; break; }
                case ScannerModel.Opscan8: { this.Name = "OpScan 8"; this.IsSerialPortConfigurable = true; break; }
                // EZData is the only model flagged for manual feed.
                case ScannerModel.EzData: { this.Name = "EZData"; this.RequiresManualFeed = true; break; }
                case ScannerModel.Opscan16: { this.Name = "OpScan 16"; break; }
                #endregion Classic Scanners
                #region New Black Lables
                case ScannerModel.iNSIGHT4: { this.Name = "iNSIGHT 4"; this.ImageCapable = true; break; }
                case ScannerModel.iNSIGHT20: { this.Name = "iNSIGHT 20 Plus"; this.ImageCapable = true; this.DualStreamCapable = true; break; }
                case ScannerModel.iNSIGHT700c: { this.Name = "iNSIGHT 700c"; this.ImageCapable = true; this.DualStreamCapable = true; this.SupportsFlexStacker = true; break; }
                case ScannerModel.iNSIGHT1500c: { this.ImageCapable = true; this.DualStreamCapable = true; this.RequiresSpecialPC = true; this.Name = "iNSIGHT 1500c"; break; }
                case ScannerModel.iNSIGHT1900: { this.Name = "iNSIGHT 1900"; this.SupportsFlexStacker = true; this.RequiresSpecialPC = true; break; }
                #endregion New Black Lables
                #region New InSight Generation
                case ScannerModel.iNSIGHT4ES: { this.Name = "iNSIGHT 4ES (w/imaging)"; this.ImageCapable = true; break; }
                // This OMR-only variant differs from iNSIGHT4ES by setting
                // IsSerialPortConfigurable instead of ImageCapable.
                case ScannerModel.iNSIGHT4ES_OMR: { this.Name = "iNSIGHT 4ES (OMR Only)"; this.IsSerialPortConfigurable = true; break; }
                case ScannerModel.iNSIGHT70: { this.Name = "iNSIGHT 70"; this.ImageCapable = true; this.RequiresSpecialPC = true; break; }
                case ScannerModel.iNSIGHT150: { this.Name = "iNSIGHT 150"; this.ImageCapable = true; this.RequiresSpecialPC = true; break; }
                #endregion New InSight Generation
                // A model with no case here keeps Model but leaves Name null, so ToString returns
                // null and every flag stays false.
                default: break;
            }
        }
    }
}
