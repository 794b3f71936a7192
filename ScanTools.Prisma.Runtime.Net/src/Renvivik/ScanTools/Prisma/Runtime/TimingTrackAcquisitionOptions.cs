/*
 * Holds the settings for finding timing marks as plain fields behind get and set properties, none
 * of which checks or limits its value. The parameterless constructor gives starting values only to
 * spectra and cellSpacing, and the copy constructor carries most fields across from another
 * instance. Nothing here acts on the settings. Callers read the properties after creating an
 * instance or copying one. Dispose only suppresses finalization, so an instance needs no
 * particular order of calls and may be disposed more than once.
 */
namespace Renvivik.ScanTools.Prisma.Runtime
{
    using Renvivik.ScanTools.SLK;
    using Renvivik.ScanTools.Prisma.ApplicationDefinition;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Settings for finding the timing marks. Dispose releases nothing, since no field holds a
    /// resource.
    /// </summary>
    public sealed class TimingTrackAcquisitionOptions : IDisposable
    {
        /// <summary>
        /// Kept apart from _CellSpacing. The CellSpacing property returns _CellSpacing, while this
        /// field uses the Spacing type.
        /// </summary>
        internal Spacing cellSpacing;
        /// <summary>
        /// Internal field with no property. It starts as NoFullSpectraCorrection from both
        /// constructors, and the copy constructor then replaces it with the source's value.
        /// </summary>
        internal Spectra spectra;
        /// <summary>
        /// No initializer, so a new instance holds the enum's zero value until the setter is used.
        /// </summary>
        private UnitOfMeasure _UnitOfMeasure;
        private bool _EnableMinimumGrayboxes;
        private bool _EnableFormIdHorizontalAdjustOnFirstTimingMark;
        private bool _EnableFormIdHorizontalAdjustOnLastTimingMark;
        private bool _EnableScanFlex;
        private bool _EnableTMHeightAndWidthCheck;
        private bool _EnableTMSkewCheckAndRepair;
        private ReadCellSpacing _CellSpacing;
        private SearchDirection _TimingMarkSearchDirection;
        /// <summary>
        /// The search column, adjustment and skew tolerance are plain ints with no range check, so
        /// negative values are kept as given.
        /// </summary>
        private int _TimingMarkSearchColumn;
        private int _TimingMarkSearchColumnAdjustment;
        private int _TimingMarkSkewTolerance;
        private bool _ThrowExceptionOnSkew;
        private int _TimingMarkThreshold;
        private bool _TraceTimingMarks;
        private bool _TraceCells;
        /// <summary>
        /// Starts at zero and is never given a value by either constructor.
        /// </summary>
        private int _ExpectedTimingMarkCount;
        private bool _StrictCheckForWidth;
        private bool _Compatible;
        private bool _DisableValidationOfRegionWidth;

        /// <summary>
        /// Only spectra and cellSpacing get values here. Every other field keeps its default, so
        /// booleans are false and counts are zero, whatever the DefaultValue attributes say.
        /// </summary>
        internal TimingTrackAcquisitionOptions()
        {
            // These two are the only fields given starting values. Every other field relies on the
            // runtime's zero or false.
            this.spectra = Spectra.NoFullSpectraCorrection;
            this.cellSpacing = Spacing.Normal;
        }

        /// <summary>
        /// Copies field by field. ThrowExceptionOnSkew, ExpectedTimingMarkCount,
        /// StrictCheckForWidth and DisableValidationOfRegionWidth are not copied and stay false or
        /// zero. A new field is only copied once a line for it is added here.
        /// </summary>
        internal TimingTrackAcquisitionOptions(TimingTrackAcquisitionOptions from)
        {
            // Set before the null check. Both are overwritten from the source below.
            this.spectra = Spectra.NoFullSpectraCorrection;
            this.cellSpacing = Spacing.Normal;
            if (from == null)
            {
                throw new ArgumentNullException("from");
            }
            // Each line reads only from the source, so the order of these assignments does not
            // matter.
            this._UnitOfMeasure = from._UnitOfMeasure;
            this._EnableScanFlex = from._EnableScanFlex;
            this._EnableTMHeightAndWidthCheck = from._EnableTMHeightAndWidthCheck;
            this._EnableFormIdHorizontalAdjustOnFirstTimingMark = from._EnableFormIdHorizontalAdjustOnFirstTimingMark;
            this._EnableFormIdHorizontalAdjustOnLastTimingMark = from._EnableFormIdHorizontalAdjustOnLastTimingMark;
            this._EnableMinimumGrayboxes = from._EnableMinimumGrayboxes;
            this._EnableTMSkewCheckAndRepair = from._EnableTMSkewCheckAndRepair;
            // Both cell spacing fields are copied because they are separate fields of different
            // types. Setting one never changes the other.
            this._CellSpacing = from._CellSpacing;
            this.cellSpacing = from.cellSpacing;
            this.spectra = from.spectra;
            this._TimingMarkSearchDirection = from._TimingMarkSearchDirection;
            this._TimingMarkSearchColumn = from._TimingMarkSearchColumn;
            this._TimingMarkSearchColumnAdjustment = from._TimingMarkSearchColumnAdjustment;
            this._TimingMarkSkewTolerance = from._TimingMarkSkewTolerance;
            this._TimingMarkThreshold = from._TimingMarkThreshold;
            this._TraceTimingMarks = from._TraceTimingMarks;
            this._TraceCells = from._TraceCells;
            // After this line the four fields this constructor skips still hold false or zero, not
            // the source's values.
            this._Compatible = from._Compatible;
        }

        /// <summary>
        /// Empty, and the disposing flag is ignored. The MarshalAs attribute only sets how the bool
        /// is marshaled across interop, as one byte.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            // Calling this again repeats the same empty work. The class declares no finalizer for
            // SuppressFinalize to skip.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Any enum value is accepted and stored unchanged.
        /// </summary>
        public UnitOfMeasure UnitOfMeasure
        {
            get => 
                this._UnitOfMeasure;
            set => 
                this._UnitOfMeasure = value;
        }

        /// <summary>
        /// DefaultValue(true) only informs designers and serializers. The parameterless constructor
        /// leaves this field false.
        /// </summary>
        [DefaultValue(true)]
        public bool EnableMinimumGrayboxes
        {
            // The U1 attributes on bool accessors only set one-byte marshaling for interop
            // callers. Managed callers see an ordinary bool.
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._EnableMinimumGrayboxes;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._EnableMinimumGrayboxes = value;
        }

        /// <summary>
        /// Here the attribute agrees with the field's real starting value, false, unlike the true
        /// on EnableMinimumGrayboxes.
        /// </summary>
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

        /// <summary>
        /// Has no DefaultValue attribute and starts false. The copy constructor copies it.
        /// </summary>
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
        /// Set from the application's image scanner settings (MarkLocator) and kept by a copy.
        /// </summary>
        internal ReadCellSpacing CellSpacing
        {
            get => this._CellSpacing;
            set => this._CellSpacing = value;
        }

        /// <summary>
        /// Starts at the enum's zero value. It is copied from the source by the copy constructor.
        /// </summary>
        public SearchDirection TimingMarkSearchDirection
        {
            get => 
                this._TimingMarkSearchDirection;
            set => 
                this._TimingMarkSearchDirection = value;
        }

        /// <summary>
        /// Starts at 0, and the setter takes any int.
        /// </summary>
        public int TimingMarkSearchColumn
        {
            get => 
                this._TimingMarkSearchColumn;
            set => 
                this._TimingMarkSearchColumn = value;
        }

        /// <summary>
        /// Internal only, but still copied by the copy constructor.
        /// </summary>
        internal int TimingMarkSearchColumnAdjustment
        {
            get => 
                this._TimingMarkSearchColumnAdjustment;
            set => 
                this._TimingMarkSearchColumnAdjustment = value;
        }

        /// <summary>
        /// Starts at 0 with no bounds, and it is copied by the copy constructor.
        /// </summary>
        public int TimingMarkSkewTolerance
        {
            get => 
                this._TimingMarkSkewTolerance;
            set => 
                this._TimingMarkSkewTolerance = value;
        }

        /// <summary>
        /// Not copied, so a copy made from an instance with this set to true reads false.
        /// </summary>
        public bool ThrowExceptionOnSkew
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._ThrowExceptionOnSkew;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._ThrowExceptionOnSkew = value;
        }

        /// <summary>
        /// Starts at 0 and accepts any int, negative included. The copy constructor carries it
        /// across.
        /// </summary>
        public int TimingMarkThreshold
        {
            get => 
                this._TimingMarkThreshold;
            set => 
                this._TimingMarkThreshold = value;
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
        /// Internal, yet still copied along with the public TraceTimingMarks.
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

        /// <summary>
        /// Not copied by the copy constructor.
        /// </summary>
        public int ExpectedTimingMarkCount
        {
            get => 
                this._ExpectedTimingMarkCount;
            set => 
                this._ExpectedTimingMarkCount = value;
        }

        /// <summary>
        /// Not copied, so a copy always starts with false here.
        /// </summary>
        public bool StrictCheckForWidth
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._StrictCheckForWidth;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._StrictCheckForWidth = value;
        }

        /// <summary>
        /// Copied by the copy constructor and otherwise starts false.
        /// </summary>
        public bool Compatible
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._Compatible;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._Compatible = value;
        }

        /// <summary>
        /// Not copied, so each copy starts with false here whatever the source held.
        /// </summary>
        public bool DisableValidationOfRegionWidth
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get => 
                this._DisableValidationOfRegionWidth;
            [param: MarshalAs(UnmanagedType.U1)]
            set => 
                this._DisableValidationOfRegionWidth = value;
        }
    }
}
