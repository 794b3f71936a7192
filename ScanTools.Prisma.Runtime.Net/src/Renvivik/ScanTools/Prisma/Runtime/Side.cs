using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using CoreApplicationDefinition = Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// Represents one side of a sheet image.
    /// </summary>
    public sealed class Side : IDisposable
    {
        #region Fields
        
        /// <summary>
        /// The image source this side reads from; null means disconnected, and the members that use
        /// it then either throw InvalidOperationException or return Region.Empty.
        /// </summary>
        internal ImageSource _Slk;

        internal CoreApplicationDefinition.SideOfSheet _SideOfSheet;

        internal Location[] _BubbleOffsets;

        internal double _TimingMarkHeightAverage;

        internal int _TimingMarkCount;

        internal Location[] _TimingMarks;

        internal MarkReadLevels _ReadLevels;

        internal double _DpiX;

        internal double _DpiY;

        internal bool _HasOmr;

        /// <summary>
        /// Starts as Region.Empty so HasImage reports false until a non-empty region is assigned.
        /// </summary>
        internal CoreApplicationDefinition.Region _Region = CoreApplicationDefinition.Region.Empty;

        #endregion

        private void EnsureSlk()
        {
            if (_Slk == null)
                throw new InvalidOperationException("The object has been disconnected from the underlying image source.");
        }

        internal ImageSource Slk
        {
            get { return _Slk; }
            set { _Slk = value; }
        }


        #region Constructors and Factories

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Side()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Side(CoreApplicationDefinition.SideOfSheet sideOfSheet)
        {
            _SideOfSheet = sideOfSheet;
            _Region = CoreApplicationDefinition.Region.Empty;
        }

        #endregion

        #region Basic Properties

        ///<summary>
        /// Gets the SideOfSheet of the Sheet represented by this Side object.
        ///</summary>
        public CoreApplicationDefinition.SideOfSheet SideOfSheet
        {
            get { return _SideOfSheet; }
        }

        #endregion

        #region Internal Properties

        ///<summary>
        /// Gets the bubble offsets. New in Runtime.
        ///</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Location[] BubbleOffsets
        {
            get { return _BubbleOffsets; }
            internal set { _BubbleOffsets = value; }
        }

        #endregion

        ///<summary>
        /// Gets the read levels of the marks within the given response grid.
        ///</summary>
        public MarkReadLevels GetReadLevels(CoreApplicationDefinition.MarkResponseGrid markResponseGrid)
        {
            // Requires ReadLevels to have been assigned; if _ReadLevels is null, this throws
            // NullReferenceException rather than returning an empty subset.
            return _ReadLevels.Subset(markResponseGrid);
        }

        ///<summary>
        /// Gets marks sub-group, by type (determined by MarkResponseRegion).
        ///</summary>
        public MarkReadLevels GetReadLevels(CoreApplicationDefinition.MarkResponseRegion markResponseRegion)
        {
            return _ReadLevels.Subset(markResponseRegion);
        }

        #region Rectangles

        #region Timing Marks

        ///<summary>
        /// Gets the average height of all timing marks. New in Runtime.
        ///</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double TimingMarkHeightAverage
        {
            get { return _TimingMarkHeightAverage; }
            internal set { _TimingMarkHeightAverage = value; }
        }

        ///<summary>
        /// Gets the count of timing marks within the timing mark track. For new scanner applications, use the TimingMarks property instead.
        ///</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int TimingMarkCount
        {
            get { return _TimingMarkCount; }
            [EditorBrowsable(EditorBrowsableState.Never)]
            internal set { _TimingMarkCount = value; }
        }

        ///<summary>
        /// Gets a collection of all timing marks within the timing mark track. New in Runtime.
        ///</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Location[] TimingMarks
        {
            get { return _TimingMarks; }
            [EditorBrowsable(EditorBrowsableState.Never)]
            set
            {
                // Setting timing marks needs a connected source, even though only local fields
                // change.
                if (_Slk == null)
                    throw new InvalidOperationException("The object has been disconnected from the underlying image source.");
                // The array and the count are updated together so TimingMarkCount always matches
                // TimingMarks set here. For example, 12 marks gives a count of 12, and null gives
                // 0.
                _TimingMarks = value;
                _TimingMarkCount = value == null ? 0 : value.Length;
            }
        }

        #endregion
        #endregion

        #region Resolution

        ///<summary>
        /// Gets the read levels of all marks on this side.
        ///</summary>
        public MarkReadLevels ReadLevels
        {
            get { return _ReadLevels; }
            internal set { _ReadLevels = value; }
        }

        ///<summary>
        /// Gets the horizontal dpi. New in Runtime.
        ///</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double DpiX
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            get { return _DpiX; }
            internal set { _DpiX = value; }
        }

        ///<summary>
        /// Gets the vertical dpi. New in Runtime.
        ///</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double DpiY
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            get { return _DpiY; }
            internal set { _DpiY = value; }
        }

        #endregion

        #region Content
        ///<summary>
        /// Gets a value indicating whether this sheet images contains any management table with at least one omr field.
        ///</summary>
        public bool HasOmr
        {
            get { return _HasOmr; }
            internal set { _HasOmr = value; }
        }

        ///<summary>
        /// Gets a value indicating whether this sheet side contains an image.
        ///</summary>
        /// <remarks>When a scanner is running in duplex mode, the display's back will be imageless.</remarks>
        public bool HasImage
        {
            // The object cast makes this a plain reference null check that no overloaded == on
            // Region can change. A null or empty region both mean the side has no image.
            [EditorBrowsable(EditorBrowsableState.Never)]
            get { return (object)_Region != null && !_Region.IsEmpty(); }
        }

        ///<summary>
        /// Gets the display's clipping boundary in the specified unit of measure.
        ///</summary>
        /// <remarks>Some sheet images may have a clipping boundary that is smaller than their actual image size (e.g.: a sheet with less than max tracks).</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CoreApplicationDefinition.Region GetRegion(CoreApplicationDefinition.UnitOfMeasure unitOfMeasure)
        {
            // The reference is copied once, so the null check and the call use the same source
            // even if Slk is reassigned meanwhile. Unlike the mark methods, a disconnected side
            // yields an empty region here instead of throwing.
            var slk = _Slk;
            if (slk == null)
                return CoreApplicationDefinition.Region.Empty;
            return slk.GetRegion(_SideOfSheet, unitOfMeasure);
        }

        ///<summary>
        /// Gets the image clipping region of this sheet. The returned value is always in 1/12 inch units.
        ///</summary>
        /// <remarks>Some sheet images may have a clipping boundary that is smaller than their actual image size (e.g.: a sheet with less than max tracks).</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public CoreApplicationDefinition.Region Region
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            get { return _Region; }
            internal set { _Region = value; }
        }

        #endregion

        #region SLK API Integration

        ///<summary>
        /// Gets a detected mark at the given track and cell positions from this side of the sheet.
        ///</summary>
        /// <remarks>Indexes, when invalid, do not throw an exception.</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Mark GetMark(int track, int cell)
        {
            if (_Slk == null)
                throw new InvalidOperationException("The object has been disconnected from the underlying image source.");
            return _Slk.GetMark(_SideOfSheet, track, cell);
        }

        ///<summary>
        /// Sets a detected mark at the given track and cell positions from this side of the sheet.
        ///</summary>
        ///<returns>The Mark that was replaced.</returns>
        /// <remarks>Indexes, when invalid, do not throw an exception.</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Mark SetMark(int track, int cell, Mark mark)
        {
            if (_Slk == null)
                throw new InvalidOperationException("The object has been disconnected from the underlying image source.");

            // The old mark must be read before the write, or the returned value would be the new
            // mark.
            var oldMark = _Slk.GetMark(_SideOfSheet, track, cell);
            _Slk.SetMark(_SideOfSheet, track, cell, mark);
            // Populate is given this side only after the source has changed, so it works from the
            // updated marks; keep it after SetMark.
            _Slk.Populate(this);
            return oldMark;
        }

        ///<summary>
        /// Synthesizes a new mark at the given track and cell positions.
        ///</summary>
        /// <remarks>Exceptions are thrown when the specified parameters are invalid.</remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal void BuildMark(int track, int cell, CoreApplicationDefinition.MarkStyle markStyle)
        {
            if (_Slk == null)
                throw new InvalidOperationException("The object has been disconnected from the underlying image source.");

            // Invalid track, cell or style throws from the source before Populate runs, so on
            // failure this side is not refreshed.
            _Slk.BuildMark(_SideOfSheet, track, cell, markStyle);
            // As in SetMark, this must follow the source change so the side reflects the
            // synthesized mark.
            _Slk.Populate(this);
        }

        #endregion

        #region IDisposable pattern

        [EditorBrowsable(EditorBrowsableState.Never)]
        private void ReleaseManagedResources()
        {
        }

        // The bulk of the clean-up code is implemented in Dispose(bool)
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Nothing runs on the finalizer path; managed clean-up happens only through an
            // explicit Dispose.
            if (disposing)
            {
                ReleaseManagedResources();
            }
        }

        /// <summary>
        /// Disposing does not clear _Slk, so the side still counts as connected afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
