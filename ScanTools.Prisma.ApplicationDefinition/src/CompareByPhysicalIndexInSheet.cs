/*
 * Orders Grid objects by ascending PhysicalIndexInSheet, for sorts that take a Comparer<Grid>.
 */
using System;
using System.Collections.Generic;


using Renvivik.ScanTools.Prisma.ApplicationDefinition;

public class CompareByPhysicalIndexInSheet : Comparer<Grid>
{
    public override int Compare(Grid a, Grid b)
    {
        int indexA = a.PhysicalIndexInSheet;
        return indexA.CompareTo(b.PhysicalIndexInSheet);
    }
}
