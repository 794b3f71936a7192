using System;
using System.Runtime.InteropServices;
using XMLCfg = Renvivik.ScanTools.Prisma;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public sealed partial class Sheet
    {
        /// <summary>The region of the sheet image a clip of the region covers, in sheet pixels (the only unit accepted).</summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public XMLCfg.ApplicationDefinition.Region GetClipRegion(XMLCfg.ApplicationDefinition.Region region, XMLCfg.ApplicationDefinition.UnitOfMeasure unitOfMeasure, [MarshalAs(UnmanagedType.U1)] bool alternateStream)
        {
            if (unitOfMeasure != XMLCfg.ApplicationDefinition.UnitOfMeasure.SheetPixels) throw new ArgumentException("Must be SheetPixels.", "unitOfMeasure");
            if (region == null) throw new ArgumentNullException("region");
            EnsureSlk();
            _Slk.ValidateRegion(region);
            return _Slk.Convert(region, unitOfMeasure);
        }
    }
}
