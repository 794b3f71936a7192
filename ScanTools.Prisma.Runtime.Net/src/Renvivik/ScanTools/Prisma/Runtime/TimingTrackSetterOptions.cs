/*
 * Stores options, mostly on/off switches plus a unit of measure, a cell spacing and a skew
 * tolerance, as plain fields behind properties, with defaults fixed in the constructor. Setters
 * store any value without checking it, so callers must supply sensible values themselves. Dispose
 * releases nothing, so an instance stays usable after it is disposed.
 */
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public sealed class TimingTrackSetterOptions : IDisposable
    {
        private UnitOfMeasure _UnitOfMeasure;
        private bool _EnableMinimumGrayboxes;
        private bool _EnableFormIdHorizontalAdjustOnFirstTimingMark;
        private bool _EnableFormIdHorizontalAdjustOnLastTimingMark;
        private bool _EnableScanFlex;
        private bool _EnableTMHeightAndWidthCheck;
        private bool _EnableTMSkewCheckAndRepair;
        private ReadCellSpacing _CellSpacing;
        private int _TimingMarkSkewTolerance;
        private bool _ThrowExceptionOnSkew;
        private bool _TraceTimingMarks;
        private bool _TraceCells;
        private bool _Compatible;

        /// <summary>
        /// Scan flex, the timing-mark height and width check, minimum grayboxes, skew check and
        /// repair, and throwing on skew start on. The two form-id adjustments and both traces start
        /// off, skew tolerance is 0 and cell spacing is Normal. Compatible is not assigned here, so
        /// it starts false.
        /// </summary>
        public TimingTrackSetterOptions()
        {
            this._UnitOfMeasure = UnitOfMeasure._11000InchOMR;
            this._EnableScanFlex = true;
            this._EnableTMHeightAndWidthCheck = true;
            this._EnableMinimumGrayboxes = true;
            this._EnableFormIdHorizontalAdjustOnFirstTimingMark = false;
            this._EnableFormIdHorizontalAdjustOnLastTimingMark = false;
            this._EnableTMSkewCheckAndRepair = true;
            this._TimingMarkSkewTolerance = 0;
            this._ThrowExceptionOnSkew = true;
            this._TraceTimingMarks = false;
            this._TraceCells = false;
            this._CellSpacing = ReadCellSpacing.Normal;
        }

        /// <summary>
        /// Has nothing to release, and the disposing flag is ignored.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public UnitOfMeasure UnitOfMeasure
        {
            get => 
                this._UnitOfMeasure;
            set => 
                this._UnitOfMeasure = value;
        }

        /// <summary>
        /// DefaultValue only records the default for designers and serializers; the constructor is
        /// what actually sets it, so the two must be kept in agreement when either changes.
        /// </summary>
        [DefaultValue(true)]
        public bool EnableMinimumGrayboxes
        {
            // U1 declares a one-byte boolean for interop marshaling, matching the other bool
            // accessors in this class.
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._EnableMinimumGrayboxes;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._EnableMinimumGrayboxes = value;
        }

        [DefaultValue(false)]
        public bool EnableFormIdHorizontalAdjustOnFirstTimingMark
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._EnableFormIdHorizontalAdjustOnFirstTimingMark;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._EnableFormIdHorizontalAdjustOnFirstTimingMark = value;
        }

        [DefaultValue(false)]
        public bool EnableFormIdHorizontalAdjustOnLastTimingMark
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._EnableFormIdHorizontalAdjustOnLastTimingMark;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._EnableFormIdHorizontalAdjustOnLastTimingMark = value;
        }

        public bool EnableScanFlex
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._EnableScanFlex;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._EnableScanFlex = value;
        }

        public bool EnableTMHeightAndWidthCheck
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._EnableTMHeightAndWidthCheck;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._EnableTMHeightAndWidthCheck = value;
        }

        public bool EnableTMSkewCheckAndRepair
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._EnableTMSkewCheckAndRepair;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._EnableTMSkewCheckAndRepair = value;
        }

        /// <summary>
        /// Has no setter, so it stays at the Normal value the constructor gives it.
        /// </summary>
        internal ReadCellSpacing CellSpacing =>
            this._CellSpacing;

        /// <summary>
        /// Internal and unvalidated: any int, negative included, is stored as given.
        /// </summary>
        internal int TimingMarkSkewTolerance
        {
            get => 
                this._TimingMarkSkewTolerance;
            set => 
                this._TimingMarkSkewTolerance = value;
        }

        public bool ThrowExceptionOnSkew
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._ThrowExceptionOnSkew;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._ThrowExceptionOnSkew = value;
        }

        public bool TraceTimingMarks
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._TraceTimingMarks;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._TraceTimingMarks = value;
        }

        /// <summary>
        /// Unlike TraceTimingMarks this is internal, so only code in this assembly can turn cell
        /// tracing on.
        /// </summary>
        internal bool TraceCells
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._TraceCells;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._TraceCells = value;
        }

        public bool Compatible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._Compatible;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._Compatible = value;
        }
    }
}
