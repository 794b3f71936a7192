using System;
using System.Collections.Generic;

using Renvivik.ScanTools.Prisma.ApplicationDefinition;

public class CompareBySheetOrdinal : Comparer<FormId>
{
    /// <summary>
    /// Compare two Form ID marks for sort order by their physical index in the sheet.
    /// </summary>
    /// <param name="mark1">first FormId.</param>
    /// <param name="mark2">second FormId.</param>
    /// <returns>1 if the first has the higher index, -1 if the second has the higher index</returns>
    public override int Compare(FormId mark1, FormId mark2)
    {
        // If the x is greater than the y, the result is a positive (1). If the
        // x is less than the y, the result is negative (-1). Otherwise the result is 0.
        int x = mark1.PhysicalIndexInSheet + 1;
        // Adding 1 to both sides does not change the order unless an index equals int.MaxValue and
        // overflows.
        int y = mark2.PhysicalIndexInSheet + 1;
        return x.CompareTo(y);
    }
}
