/*
 * Carries timing-track measurements: mark locations, their average height, skew, thresholds, and
 * cell offsets and size. Values are fixed at construction, and Dispose releases nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public sealed class TimingTrackInfo : IDisposable
    {
        public readonly Location[] Locations;
        public readonly int AverageHeight;
        public readonly int Skew;
        public readonly int[] Thresholds;
        public readonly Location[] CellOffsets;
        public readonly int CellHeight;
        public readonly int CellWidth;

        /// <summary>
        /// Takes cellWidth before cellHeight. The arrays are stored by reference, so readonly fixes
        /// the references but not their contents.
        /// </summary>
        internal TimingTrackInfo(Location[] locations, int heightAverage, int skew, int[] thresholds, Location[] cellOffsets, int cellWidth, int cellHeight)
        {
            this.Locations = locations;
            this.AverageHeight = heightAverage;
            this.Skew = skew;
            this.Thresholds = thresholds;
            this.CellOffsets = cellOffsets;
            this.CellHeight = cellHeight;
            this.CellWidth = cellWidth;
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
