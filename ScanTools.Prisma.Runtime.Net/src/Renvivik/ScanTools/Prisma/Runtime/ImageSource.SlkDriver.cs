/*
 * Adapts the SLK scanner driver to ImageSource. It keeps a driver record and features pointer and
 * asks the static Driver for front and back images, in the gray stream or the alternate stream.
 * Regions are turned into buffer-pixel rectangles for cropping, read levels and mark access. The
 * driver's buffer holds the whole sheet, so buffer and sheet pixel conversions only relabel the
 * unit. Timing tracks set through SetTimingTrack are kept per side in _TimingTracks and then take
 * the place of the driver's own marks. They also set the track count in the driver record.
 * Populate copies the resulting images, timing marks and mark levels into a Sheet and its two
 * Sides.
 */
using System;
using System.Collections.Generic;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

using Driver = Renvivik.ScanTools.SLK.Driver;
using SlkCamera = Renvivik.ScanTools.SLK.Camera;
using Tune = Renvivik.ScanTools.SLK.Tune;
using Metric = Renvivik.ScanTools.SLK.Metric;
using Spacing = Renvivik.ScanTools.SLK.Spacing;
using TimingMarkSearch = Renvivik.ScanTools.SLK.TimingMarkSearch;
using SetThickness = Renvivik.ScanTools.SLK.Results.SetThickness;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// The half of ImageSource (Slk) that talks to the SLK scanner driver: the driver's functions, the
    /// sheet images it holds, mark reading, timing tracks, unit conversions and clipping.
    /// </summary>
    internal sealed unsafe partial class ImageSource
    {
        /// <summary>Timing tracks set by SetTimingTrack, in buffer pixels; null while the driver's own apply.</summary>
        private readonly Location[][] _TimingTracks = new Location[2][];

        /// <summary>
        /// The record and features pointers are only stored, not copied. A nonzero result from
        /// IsMustang on the features marks the source as having an alternate stream.
        /// </summary>
        private ImageSource(void* record, void* features)
        {
            _lpslk = record;
            _FEAT = features;
            _HasAlternateStream = IsMustang((CSlkFeatures*)features) != 0;
        }

        /// <summary>The image source of the sheet in the scanner's transport, over the driver record at slkRecord
        /// (the driver's own record when zero).</summary>
        internal static ImageSource FromScanner(IntPtr slkRecord)
        {
            // A zero record means the driver's current record; the driver's features are always
            // used.
            return new ImageSource(slkRecord == IntPtr.Zero ? Driver.Record : (void*)slkRecord, Driver.Features);
        }

        #region SLK driver functions

        /// <summary>
        /// These private wrappers forward straight to the static Driver with unchanged arguments.
        /// </summary>
        private static int SlkSetTuneParams(Tune tune, int value) { return Driver.SlkSetTuneParams(tune, value); }

        private static void SlkAdaptiveSetFlags(byte flags) { Driver.SlkAdaptiveSetFlags(flags); }

        private static SetThickness SlkGetThicknessMeasure(out int mils, out int scannerCounts, out int maxAllowedScannerCounts)
        {
            return Driver.SlkGetThicknessMeasure(out mils, out scannerCounts, out maxAllowedScannerCounts);
        }

        private static TimingMarkSearch SlkGetTMSearchDirection(SlkCamera camera) { return Driver.SlkGetTMSearchDirection(camera); }

        private static Spacing SlkGetCellSpacing() { return Driver.SlkGetCellSpacing(); }

        private static int GenGetMaxCellCount(Spacing spacing) { return Driver.GenGetMaxCellCount(spacing); }

        private static int SlkGetMaxCells() { return Driver.SlkGetMaxCells(); }

        private static int SlkGetOMRLength() { return Driver.SlkGetOMRLength(); }

        private static int SlkBuildBubbles(int startCell, int startTrack, int cellStep, int trackStep, int endCell, int endTrack, MarkStyle markStyle)
        {
            // The mark style is passed to the driver as its integer value.
            return Driver.SlkBuildBubbles(startCell, startTrack, cellStep, trackStep, endCell, endTrack, (int)markStyle);
        }

        private static double SlkGetRealDpiX(SlkCamera camera) { return Driver.SlkGetRealDpiX(camera); }

        private static double SlkGetScannerMetrics(Metric metric) { return Driver.SlkGetScannerMetrics(metric); }

        private static int GenGetAppMetric(AppMetricIds_et id) { return Driver.GenGetAppMetric(id); }

        private static int IsMustang(CSlkFeatures* features) { return Driver.IsMustang(features); }

        #endregion

        #region Images

        internal string Status()
        {
            return Driver.SlkGetStatus();
        }

        /// <summary>
        /// A side counts as digitized when the driver holds its gray image.
        /// </summary>
        internal bool DigitizedFront() { return Driver.Image(SlkCamera.Front, false) != null; }

        internal bool DigitizedBack() { return Driver.Image(SlkCamera.Back, false) != null; }

        /// <summary>The page edges were found: the side was captured whole.</summary>
        private bool PageMarginsValidFront() { return DigitizedFront(); }

        private bool PageMarginsValidBack() { return DigitizedBack(); }

        /// <summary>
        /// The back is enabled when either stream has a back image, even if there is no gray back
        /// image.
        /// </summary>
        private bool BackImageIsEnabled() { return Driver.Image(SlkCamera.Back, false) != null || Driver.Image(SlkCamera.Back, true) != null; }

        internal bool IsEnabledTimingTrackAcqusition()
        {
            // Any nonzero value of this tune parameter enables timing track acquisition.
            return Driver.SlkGetTuneParams(Tune.TimingKeepTrackRegister) != 0;
        }

        private static Region BufferRegion(SideOfSheet side, CCaldeviaImage* image)
        {
            // A missing image gives Region.Empty. Otherwise the region runs from (0,0) to
            // (Width,Height); for a 1700 x 2200 image the end is (1700,2200).
            if (image == null)
                return Region.Empty;
            return new Region(side, new Position(UnitOfMeasure.BufferPixels, 0, 0), new Position(UnitOfMeasure.BufferPixels, image->Width, image->Height));
        }

        /// <summary>The extent of both sides of the gray images; null without a front image.</summary>
        internal ImageBuffer GetImageBuffer()
        {
            // The back may be missing, and then its region is empty while the buffer is still
            // returned.
            if (!DigitizedFront())
                return null;
            return new ImageBuffer(BufferRegion(SideOfSheet.Front, Driver.Image(SlkCamera.Front, false)), BufferRegion(SideOfSheet.Back, Driver.Image(SlkCamera.Back, false)));
        }

        /// <summary>The extent of both sides of the alternate (colour) stream; null without one.</summary>
        internal ImageBuffer GetAlternateImageBuffer()
        {
            CCaldeviaImage* front = Driver.Image(SlkCamera.Front, true);
            if (front == null)
                return null;
            return new ImageBuffer(BufferRegion(SideOfSheet.Front, front), BufferRegion(SideOfSheet.Back, Driver.Image(SlkCamera.Back, true)));
        }

        private CCaldeviaImage* SideImage(SideOfSheet side, bool alternateStream)
        {
            SlkCamera camera = Camera(side);
            // The alternate image is used only when it is asked for and this source has the
            // stream. Otherwise, or when it is missing, the gray image is used; a side with
            // neither throws.
            CCaldeviaImage* image = alternateStream && _HasAlternateStream ? Driver.Image(camera, true) : null;
            image = image != null ? image : Driver.Image(camera, false);
            if (image == null)
                throw new InvalidOperationException(string.Format("There is no image of the {0} side of the sheet.", side));
            return image;
        }

        private CRect BufferRect(Region region)
        {
            // Start and End map directly to left/top and right/bottom, so the region's end becomes
            // the rectangle's right and bottom edges.
            Region pixels = region.UnitOfMeasure == UnitOfMeasure.BufferPixels ? region : Convert(region, UnitOfMeasure.BufferPixels);
            return new CRect { left = pixels.Start.X, top = pixels.Start.Y, right = pixels.End.X, bottom = pixels.End.Y };
        }

        /// <summary>A new image of the region (from the alternate stream when asked and there is one), which the caller
        /// owns; a region reaching past the image is cut at its edge.</summary>
        internal CCaldeviaImage* GetCaldeviaImage(Region region, bool alternateStream)
        {
            if (region == null) throw new ArgumentNullException("region");
            CCaldeviaImage* clip = CCaldeviaImage.Crop(SideImage(region.Side, alternateStream), BufferRect(region));
            // The new clip starts with an empty descriptor.
            clip->Descriptor = default(ClipDescriptor);
            // Keeps this source reachable until the crop has been made from the driver image.
            GC.KeepAlive(this);
            return clip;
        }

        /// <summary>How dark the region is on average, as a read level.</summary>
        internal MarkLevel EvaluateRegion(Region region, GrayboxSubtype grayboxSubtype, MarkLevel grayboxCutoff)
        {
            if (region == null) throw new ArgumentNullException("region");
            // The driver reads the level from the gray image only, and its integer result is cast
            // straight to MarkLevel.
            return (MarkLevel)Driver.ReadLevel(SideImage(region.Side, false), BufferRect(region));
        }

        /// <summary>The scanner stand-in has no barcode reader.</summary>
        internal string ResolveBarcode(Region region, BarcodeTypes barcodeTypes, int length, BarcodeOrientations orientations, SkewDegree allowedSkew)
        {
            // Always throws, whatever the arguments.
            throw new NotSupportedException("The scanner has no barcode reader.");
        }

        #endregion

        #region Marks

        internal void ClearAllMarks()
        {
            // A zero digital_option in the record makes clearing marks invalid.
            if (0 == this.slk.digital_option)
                throw new InvalidOperationException("This method is invalid for OMR scanners. Use Scanner.ImageCapable before calling this method.");
            Driver.SlkClearMarks();
        }

        internal void SetMark(SideOfSheet sos, int track, int cell, Mark mark)
        {
            // GetMark checks the side, track and cell the same way.
            GetMark(sos, track, cell);
            // Track and cell are 1-based, and cells run fastest. With an OMR length of 48, track 2
            // cell 3 gives index 2 + 1 * 48 = 50.
            int index = (cell - 1) + (track - 1) * SlkGetOMRLength();
            if (SideOfSheet.Front == sos)
                this.slk.front_image_map[index] = (sbyte)mark.Value;
            else
                this.slk.back_image_map[index] = (sbyte)mark.Value;
        }

        /// <summary>Builds the mark at a position (cells and timing marks, or converted to them) and returns its level.</summary>
        internal Mark BuildMark(SideOfSheet side, Position position, MarkStyle markStyle, bool trace)
        {
            Position cell = position;
            // A position in another unit is converted as a one-point region; in cell units Y is
            // the track and X the cell.
            if (position.UnitOfMeasure != UnitOfMeasure.Cell)
                cell = Convert(new Region(side, position, position), UnitOfMeasure.Cell).Start;
            BuildMark(side, cell.Y, cell.X, markStyle);
            // The mark is built first and then read back, so the returned mark holds the level the
            // driver computed.
            return GetMark(side, cell.Y, cell.X);
        }

        #endregion

        #region Timing tracks

        internal TimingTrackAcquisitionOptions GetTimingTrackAcqusitionOptions(SideOfSheet side)
        {
            TimingTrackAcquisitionOptions options = new TimingTrackAcquisitionOptions();
            // The options report buffer pixels, with threshold and skew tolerance taken from the
            // driver's current tune parameters.
            options.UnitOfMeasure = UnitOfMeasure.BufferPixels;
            options.TimingMarkSearchDirection = GetSearchDirection(side);
            options.TimingMarkThreshold = Driver.SlkGetTuneParams(Tune.MarkThreshold);
            options.TimingMarkSkewTolerance = Driver.SlkGetTuneParams(Tune.TMSkewTolerance);
            return options;
        }

        private Location ToUnit(SideOfSheet side, Location pixels, UnitOfMeasure unitOfMeasure)
        {
            // Only the two world units are converted; any other unit returns the pixel values
            // unchanged.
            if (unitOfMeasure != UnitOfMeasure.World001Inches && unitOfMeasure != UnitOfMeasure.World01MM)
                return pixels;
            // Each axis is converted separately, X with isX true, and the result is cut to an int.
            return new Location((int)SheetPixelToWorld(side, true, pixels.X, unitOfMeasure), (int)SheetPixelToWorld(side, false, pixels.Y, unitOfMeasure));
        }

        private Location FromUnit(SideOfSheet side, Location location, UnitOfMeasure unitOfMeasure)
        {
            // The reverse of ToUnit: world units become sheet pixels, and any other unit is taken
            // as pixels as it stands.
            if (unitOfMeasure != UnitOfMeasure.World001Inches && unitOfMeasure != UnitOfMeasure.World01MM)
                return location;
            return new Location(WorldToSheetPixel(side, true, location.X, unitOfMeasure), WorldToSheetPixel(side, false, location.Y, unitOfMeasure));
        }

        private TimingTrackInfo TrackInfo(SideOfSheet side, List<Location> centers, int height, UnitOfMeasure unitOfMeasure)
        {
            int frontSkew, backSkew;
            // The skews of both sides are read and the one for this side is chosen below.
            GetTimingTrackSkew(out frontSkew, out backSkew);
            Location[] locations = centers.ConvertAll(l => ToUnit(side, l, unitOfMeasure)).ToArray();
            // The info carries one threshold, the driver's mark threshold, an empty location
            // array, and the driver pitch twice.
            return new TimingTrackInfo(locations, height, SideOfSheet.Front == side ? frontSkew : backSkew,
                new[] { Driver.SlkGetTuneParams(Tune.MarkThreshold) }, new Location[0], (int)Driver.Pitch, (int)Driver.Pitch);
        }

        /// <summary>The timing marks of a side: those set by SetTimingTrack, else the driver's.</summary>
        internal TimingTrackInfo GetTimingTrack(SideOfSheet side, UnitOfMeasure unitOfMeasure)
        {
            // Slot 0 holds the front and slot 1 the back.
            Location[] set = _TimingTracks[SideOfSheet.Front == side ? 0 : 1];
            List<Location> centers = new List<Location>();
            if (set != null)
                centers.AddRange(set);
            else
                for (int track = 1; track <= MaxTrack(side); track++)
                {
                    // Each driver mark is reduced to its centre; a rectangle from left 10 to right
                    // 30 gives x = 20.
                    CRect mark = Driver.TimingMarkRect(track);
                    centers.Add(new Location((mark.left + mark.right) / 2, (mark.top + mark.bottom) / 2));
                }
            // The height always comes from the driver's first timing mark, even when the centres
            // were set by SetTimingTrack.
            CRect first = Driver.TimingMarkRect(1);
            return TrackInfo(side, centers, first.bottom - first.top, unitOfMeasure);
        }

        /// <summary>Finds the timing marks in a region of the side's image: the dark runs down its middle column.</summary>
        internal TimingTrackInfo LocateTimingTrack(Region region, TimingTrackAcquisitionOptions acqopts)
        {
            if (region == null) throw new ArgumentNullException("region");
            if (acqopts == null) throw new ArgumentNullException("acqopts");
            CCaldeviaImage* image = SideImage(region.Side, false);
            CRect rect = BufferRect(region);
            // The scan column is the middle of the region, clamped into the image: left 100 and
            // right 140 give x = 120.
            int x = Math.Max(0, Math.Min(image->Width - 1, (rect.left + rect.right) / 2));
            // The threshold is 255 - t * 255 / 130 in integer steps: t = 65 gives 255 - 127 = 128,
            // and t = 130 gives 0, so then no pixel counts as dark. A zero or negative t uses 128.
            int threshold = acqopts.TimingMarkThreshold > 0 ? 255 - acqopts.TimingMarkThreshold * 255 / 130 : 128;
            List<Location> centers = new List<Location>();
            // A start of -1 means the scan is not inside a dark run.
            int start = -1, heights = 0;
            // The loop goes one row past the last row read. That row is forced light, so a run
            // reaching the bottom is still closed and counted.
            for (int y = Math.Max(0, rect.top); y <= Math.Min(image->Height, rect.bottom); y++)
            {
                bool dark = y < image->Height && y < rect.bottom && image->Gray(x, y) < threshold;
                if (dark && start < 0)
                    start = y;
                else if (!dark && start >= 0)
                {
                    // A run over rows 10 to 14 ends at y = 15: its centre is (10 + 14) / 2 = 12
                    // and it adds 5 to the heights.
                    centers.Add(new Location(x, (start + y - 1) / 2));
                    heights += y - start;
                    start = -1;
                }
            }
            // The count is checked only when an expected count above zero is given.
            if (acqopts.ExpectedTimingMarkCount > 0 && acqopts.ExpectedTimingMarkCount != centers.Count)
                throw new InvalidOperationException(string.Format("Found {0} timing marks, expected {1}.", centers.Count, acqopts.ExpectedTimingMarkCount));
            // The height is the integer mean of the run lengths, and 0 when no mark was found.
            return TrackInfo(region.Side, centers, centers.Count == 0 ? 0 : heights / centers.Count, acqopts.UnitOfMeasure);
        }

        /// <summary>Sets the timing marks of a side (read in the options' unit); their count becomes the side's track count.</summary>
        internal void SetTimingTrack(SideOfSheet side, Location[] timingTrack, TimingTrackSetterOptions options)
        {
            if (timingTrack == null) throw new ArgumentNullException("timingTrack");
            if (options == null) throw new ArgumentNullException("options");
            // The marks are stored in pixels; only world units are converted.
            Location[] pixels = Array.ConvertAll(timingTrack, l => FromUnit(side, l, options.UnitOfMeasure));
            // The stored marks now take the place of the driver's marks for this side in
            // GetTimingTrack.
            _TimingTracks[SideOfSheet.Front == side ? 0 : 1] = pixels;
            if (SideOfSheet.Front == side)
                this.slk.timing_marks_front = pixels.Length;
            else
                this.slk.timing_marks_back = pixels.Length;
        }

        #endregion

        #region Units

        /// <summary>Buffer and sheet pixels are the same here: the driver's buffer holds the whole sheet.</summary>
        internal int SheetToBufferPixel(SideOfSheet side, bool isX, int pixel)
        {
            // The pixel is returned unchanged for both axes and both sides.
            return pixel;
        }

        private static Region Relabel(Region region, UnitOfMeasure unitOfMeasure)
        {
            // Only the unit changes; the side and coordinates are kept as they are.
            return new Region(region.Side, new Position(unitOfMeasure, region.Start.X, region.Start.Y), new Position(unitOfMeasure, region.End.X, region.End.Y));
        }

        internal Region ConvertBufferPixelsToSheetPixels(Region region)
        {
            return Relabel(region, UnitOfMeasure.SheetPixels);
        }

        internal Region ConvertSheetPixelsToBufferPixels(Region region)
        {
            return Relabel(region, UnitOfMeasure.BufferPixels);
        }

        internal Region ConvertWorldToBufferPixels(Region region)
        {
            // World units become sheet pixels first, which are then relabelled as buffer pixels.
            return Relabel(ConvertWorldToSheetPixels(region), UnitOfMeasure.BufferPixels);
        }

        /// <summary>
        /// Cell and hybrid regions to buffer pixels (the bubbles' corners, plus the world offsets) or to
        /// thousandths of an inch; world regions go through sheet pixels.
        /// </summary>
        internal Region ConvertOmrToBufferOrEnglish(Region region, bool english)
        {
            Region pixels;
            UnitOfMeasure unit = region.UnitOfMeasure;
            if (unit == UnitOfMeasure.World001Inches || unit == UnitOfMeasure.World01MM)
            {
                // An English result in thousandths of an inch is returned as is; millimetre
                // regions are converted to it.
                if (english)
                    return unit == UnitOfMeasure.World001Inches ? region : ConvertWorldToWorld(region, UnitOfMeasure.World001Inches);
                pixels = ConvertWorldToSheetPixels(region);
            }
            else
            {
                // Start.Y and End.Y are tracks and X are cells. The region runs from the top-left
                // corner of the first bubble to the bottom-right corner of the last, so it covers
                // both bubbles whole.
                CRect start = Driver.CellRect(region.Start.Y, region.Start.X), end = Driver.CellRect(region.End.Y, region.End.X);
                int sx = start.left, sy = start.top, ex = end.right, ey = end.bottom;
                if (unit == UnitOfMeasure.HybridWorld001Inches || unit == UnitOfMeasure.HybridWorld01MM)
                {
                    UnitOfMeasure world = unit == UnitOfMeasure.HybridWorld001Inches ? UnitOfMeasure.World001Inches : UnitOfMeasure.World01MM;
                    // The hybrid offsets are world distances, converted per axis to pixels and
                    // added to the bubble corners.
                    sx += WorldToSheetPixel(region.Side, true, region.Start.WorldOffsetX, world);
                    sy += WorldToSheetPixel(region.Side, false, region.Start.WorldOffsetY, world);
                    ex += WorldToSheetPixel(region.Side, true, region.End.WorldOffsetX, world);
                    ey += WorldToSheetPixel(region.Side, false, region.End.WorldOffsetY, world);
                }
                pixels = new Region(region.Side, new Position(UnitOfMeasure.SheetPixels, sx, sy), new Position(UnitOfMeasure.SheetPixels, ex, ey));
            }
            return english ? ConvertSheetPixelsToWorld(pixels, UnitOfMeasure.World001Inches) : Relabel(pixels, UnitOfMeasure.BufferPixels);
        }

        private static void ValidateWorldOffset(int offset, int max, string name)
        {
            // The range includes both ends: with max 100, -100 and 100 pass and 101 throws.
            if (offset < -max || offset > max)
                throw new ArgumentOutOfRangeException("region", offset, string.Format("{0} must be in the range [{1}, {2}]. ", name, -max, max));
        }

        #endregion

        #region Populate

        /// <summary>Fills a sheet from the driver: its images, print string, thickness and both sides.</summary>
        internal void Populate(Sheet sheet)
        {
            sheet.Slk = this;
            sheet._HasImage = DigitizedFront();
            // A buffer already held by this source is reused; otherwise the gray buffer is built
            // from the driver.
            sheet._GrayScaleBuffer = _GrayScaleBuffer ?? GetImageBuffer();
            sheet._AlternateStreamBuffer = _AlternateStreamBuffer;
            sheet._HasAlternateStream = _AlternateStreamBuffer != null;
            // The sheet counts as an OMR form when the front has at least one track.
            sheet._IsOmrForm = MaxTrack(SideOfSheet.Front) > 0;
            sheet._PrintString = GetCurrentPrintString();
            int mils, counts, maxCounts;
            // Thickness is set only when the driver reports a measure; otherwise the sheet's value
            // is left as it was.
            if (GetThicknessMeasure(out mils, out counts, out maxCounts))
                sheet.Thickness = new ThicknessMeasure(mils, counts, maxCounts);
            Populate(sheet._Front);
            Populate(sheet._Back);
        }

        /// <summary>Fills a side from the driver: its extent, resolution, timing marks and read levels.</summary>
        internal void Populate(Side side)
        {
            SideOfSheet sos = side._SideOfSheet;
            side._Slk = this;
            // A side without an image gets Region.Empty instead of its buffer region.
            side._Region = (SideOfSheet.Front == sos ? HasFrontImage() : HasBackImage()) ? GetRegion(sos, UnitOfMeasure.BufferPixels) : Region.Empty;
            side._DpiX = DpiX(sos);
            side._DpiY = DpiY(sos);
            int tracks = MaxTrack(sos);
            side._HasOmr = tracks > 0;
            // A side without tracks gets empty timing marks and read levels and stops here.
            if (tracks < 1)
            {
                side._TimingMarkCount = 0;
                side._TimingMarks = new Location[0];
                side._ReadLevels = new MarkReadLevels();
                return;
            }
            // The track info is disposed after its locations and average height are copied into
            // the side.
            using (TimingTrackInfo track = GetTimingTrack(sos, UnitOfMeasure.BufferPixels))
            {
                side._TimingMarks = track.Locations;
                side._TimingMarkCount = track.Locations.Length;
                side._TimingMarkHeightAverage = track.AverageHeight;
            }
            int cells = SlkGetMaxCells();
            // Levels are stored 0-based by track then cell, from 1-based GetMark calls; 40 tracks
            // and 48 cells give 1920 reads.
            Mark[,] levels = new Mark[tracks, cells];
            for (int t = 1; t <= tracks; t++)
                for (int c = 1; c <= cells; c++)
                    levels[t - 1, c - 1] = GetMark(sos, t, c);
            side._ReadLevels = new MarkReadLevels(sos, levels);
        }

        #endregion
    }
}
