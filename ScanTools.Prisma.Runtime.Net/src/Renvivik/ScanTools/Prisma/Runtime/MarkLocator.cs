/*
 * Finds and sets the timing track for one side of a scanned sheet through that side's image
 * source. The constructor captures the side's image source, its gray-scale buffer and the page
 * region for that side. It then reads the source's timing-track acquisition options and overrides
 * several of them from the application's scanner settings. LocateTimingTrack uses those stored
 * options when the caller supplies none, and GetLocatorOptions hands out a new object built from
 * them for callers to adjust. Defaults resets the cell geometry and unit of measure, both at
 * construction and on Dispose.
 */
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public sealed class MarkLocator : IDisposable
    {
        private Side _Side;

        private Application _App;

        private ImageSource _Slk;

        /// <summary>
        /// Gray-scale buffer of the side's image source, or null when the side or its source is
        /// missing.
        /// </summary>
        public readonly ImageBuffer ImageBuffer;

        /// <summary>
        /// The buffer's front or back region, matching the side this locator was built for.
        /// </summary>
        public readonly Region FullPageRegion;

        /// <summary>
        /// Acquisition options read from the image source at construction, with the application's
        /// overrides applied. LocateTimingTrack(Region) uses this instance as it is.
        /// </summary>
        private TimingTrackAcquisitionOptions Original_Acqopts;

        private UnitOfMeasure _UnitOfMeasure;
        private Location[] _CellOffsets;
        private int _CellHeight;
        private int _CellWidth;

        internal MarkLocator(Side side, Application app)
        {
            this._Side = side;
            if (side != null)
            {
                this._App = app;
                ImageSource slk = side._Slk;
                this._Slk = slk;
                if (slk != null)
                {
                    ImageBuffer imageBuffer = slk._GrayScaleBuffer;
                    this.ImageBuffer = imageBuffer;
                    if (imageBuffer != null)
                    {
                        // A Back side, for example, takes imageBuffer._Back, so FullPageRegion
                        // covers only that face.
                        this.FullPageRegion = side._SideOfSheet == SideOfSheet.Front ? imageBuffer._Front : imageBuffer._Back;
                    }
                }
            }
            ImageScannerSettings settings = this._App.ImageScannerSettings;
            this.Original_Acqopts = this._Slk.GetTimingTrackAcqusitionOptions(side._SideOfSheet);
            // The expected mark count from the source is reset to 0. The lines after it replace
            // source values with the application's scanner settings.
            this.Original_Acqopts.ExpectedTimingMarkCount = 0;
            this.Original_Acqopts.EnableScanFlex = settings.EnableScanFlex;
            this.Original_Acqopts.EnableTMHeightAndWidthCheck = settings.EnableTMHeightAndWidthCheck;
            // ReadCellSpacing from the settings maps onto the options' CellSpacing.
            this.Original_Acqopts.CellSpacing = settings.ReadCellSpacing;
            this.Original_Acqopts.EnableFormIdHorizontalAdjustOnFirstTimingMark = settings.EnableFormIdHorizontalAdjustOnFirstTimingMark;
            this.Original_Acqopts.EnableFormIdHorizontalAdjustOnLastTimingMark = settings.EnableFormIdHorizontalAdjustOnLastTimingMark;
            this.Original_Acqopts.EnableMinimumGrayboxes = settings.EnableMinimumGrayboxes;
            this.Original_Acqopts.EnableTMSkewCheckAndRepair = settings.EnableTMSkewCheckAndRepair;
            // Must run after Original_Acqopts is filled, because Defaults copies its
            // UnitOfMeasure.
            this.Defaults();
        }

        /// <summary>
        /// Disposing only resets the cell geometry and unit; nothing is released.
        /// </summary>
        private void Cleanup()
        {
            this.Defaults();
        }


        internal UnitOfMeasure UnitOfMeasure
        {
            get
            {
                return this._UnitOfMeasure;
            }
            set
            {
                this._UnitOfMeasure = value;
            }
        }

        internal Location[] CellOffsets
        {
            get
            {
                return this._CellOffsets;
            }
            set
            {
                this._CellOffsets = value;
            }
        }

        internal int CellHeight
        {
            get
            {
                return this._CellHeight;
            }
            set
            {
                this._CellHeight = value;
            }
        }

        internal int CellWidth
        {
            get
            {
                return this._CellWidth;
            }
            set
            {
                this._CellWidth = value;
            }
        }

        /// <summary>
        /// Returns a new options object built from the stored ones. The caller gets its own
        /// instance to change and pass to LocateTimingTrack(Region, options).
        /// </summary>
        public TimingTrackAcquisitionOptions GetLocatorOptions()
        {
            return new TimingTrackAcquisitionOptions(this.Original_Acqopts);
        }


        /// <summary>
        /// Checks run in a fixed order: missing image source (InternalException), then null
        /// options, null region, and last a region whose Side differs from this locator's side
        /// (ArgumentException).
        /// </summary>
        public TimingTrackInfo LocateTimingTrack(Region region, TimingTrackAcquisitionOptions acqopts)
        {
            if (this._Slk == null)
            {
                throw new InternalException("Slk reference was not initialized.");
            }
            if (acqopts == null)
            {
                throw new ArgumentNullException("acqopts");
            }
            if (region == null)
            {
                throw new ArgumentNullException("region");
            }
            SideOfSheet sideOfSheet = this._Side._SideOfSheet;
            if (region.Side != sideOfSheet)
            {
                throw new ArgumentException("Side member of Region does not match this instance of MarkLocator", "region");
            }
            return _Slk.LocateTimingTrack(region, acqopts);
        }


        public TimingTrackInfo LocateTimingTrack(Region region)
        {
            if (this._Slk == null)
            {
                throw new InternalException("Slk reference was not initialized.");
            }
            if (region == null)
            {
                throw new ArgumentNullException("region");
            }
            SideOfSheet sideOfSheet = this._Side._SideOfSheet;
            if (region.Side != sideOfSheet)
            {
                throw new ArgumentException("Side member of Region does not match this instance of MarkLocator", "region");
            }
            // Passes the stored options instance itself, not a new one.
            return _Slk.LocateTimingTrack(region, this.Original_Acqopts);
        }

        /// <summary>
        /// Reads the track the image source currently holds for this side, expressed in
        /// unitOfMeasure.
        /// </summary>
        public TimingTrackInfo GetTimingTrack(UnitOfMeasure unitOfMeasure)
        {
            ImageSource slk = this._Slk;
            if (slk == null)
            {
                throw new InternalException("Slk reference was not initialized.");
            }
            SideOfSheet sideOfSheet = this._Side._SideOfSheet;
            return slk.GetTimingTrack(sideOfSheet, unitOfMeasure);
        }

        public void SetTimingTrack(Location[] timingTrack, TimingTrackSetterOptions setOptions)
        {
            ImageSource slk = this._Slk;
            if (slk == null)
            {
                throw new InternalException("Slk reference was not initialized.");
            }
            if (timingTrack == null)
            {
                throw new ArgumentNullException("timingTrack");
            }
            if (setOptions == null)
            {
                throw new ArgumentNullException("setOptions");
            }
            slk.SetTimingTrack(this._Side._SideOfSheet, timingTrack, setOptions);
        }

        public void SetTimingTrack(Location[] timingTrack, UnitOfMeasure unitOfMeasure)
        {
            if (this._Slk == null)
            {
                throw new InternalException("Slk reference was not initialized.");
            }
            if (timingTrack == null)
            {
                throw new ArgumentNullException("timingTrack");
            }
            // Only UnitOfMeasure is set; every other setter option keeps its starting value from
            // TimingTrackSetterOptions.
            TimingTrackSetterOptions options = new TimingTrackSetterOptions();
            options.UnitOfMeasure = unitOfMeasure;
            this.SetTimingTrack(timingTrack, options);
        }

        /// <summary>
        /// For example, SetTimingTrack(track) becomes SetTimingTrack(track,
        /// thirteen_hundredths_inch). That builds setter options with this unit and hands them to
        /// the image source for this side.
        /// </summary>
        public void SetTimingTrack(Location[] timingTrack)
        {
            this.SetTimingTrack(timingTrack, UnitOfMeasure.thirteen_hundredths_inch);
        }

        /// <summary>
        /// Resets to the acquisition options' unit, an empty offset array (not null), and zero cell
        /// height and width.
        /// </summary>
        internal void Defaults()
        {
            this._UnitOfMeasure = this.Original_Acqopts.UnitOfMeasure;
            Location[] cellOffsets = new Location[0];
            this._CellOffsets = cellOffsets;
            this._CellHeight = 0;
            this._CellWidth = 0;
        }

        #region Dispose

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.Cleanup();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
