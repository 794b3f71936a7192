using System;
using System.Diagnostics;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    ///<summary>
    /// Represents a single thickness (caliper) measurement. 
    ///</summary>
    [DebuggerDisplay("{ToString()}")]
    public sealed class ThicknessMeasure
    {
        ///<summary>
        /// Thickness in mils. 
        ///</summary>
        public readonly int Mils;

        ///<summary>
        /// Thickness in scanner-specific units. 
        ///</summary>
        public readonly int ScannerCounts;

        ///<summary>
        /// Maximum allowable scanner counts. 
        ///</summary>
        public readonly int MaxAllowedScannerCounts;

        /// <summary>
        /// Values are stored exactly as given, with no range or ordering check between counts and
        /// the maximum; the fields are readonly, so the measure never changes once built.
        /// </summary>
        internal ThicknessMeasure(int mils, int scannerCounts, int maxAllowedScannerCounts)
        {
            Mils = mils;
            ScannerCounts = scannerCounts;
            MaxAllowedScannerCounts = maxAllowedScannerCounts;
        }

        ///<summary>
        /// Returns a String representation of this object.
        ///</summary>
        public sealed override String ToString()
        {
            // Also used by DebuggerDisplay. For example, 4, 120 and 255 give "Thickness (4 mils,
            // 120 scanner counts, 255 max counts)".
            return String.Format("Thickness ({0} mils, {1} scanner counts, {2} max counts)",
                Mils, ScannerCounts, MaxAllowedScannerCounts);
        }
    }
}
