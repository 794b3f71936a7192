using System;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public partial class ImageClipper
    {
        /// <summary>The region in sheet pixels, converted through the sheet's image source.</summary>
        internal Region ConvertToSheetPixels(Region region)
        {
            if (region == null)
                throw new ArgumentNullException("region");
            if (region.UnitOfMeasure == UnitOfMeasure.SheetPixels)
                return region;
            return _Sheet.Convert(region, UnitOfMeasure.SheetPixels);
        }
    }
}
