/*
 * Reads the native scanner result record reached through _lpslk and turns its fields into managed
 * answers: timing-mark counts, track skew, image-quality and communication errors, key-sheet state
 * and per-cell marks. It also forwards tuning values and mark-building requests to Slk native
 * calls, whose status codes become exceptions here. A second large part validates Region values
 * and converts them between grid units (Cell and the two hybrid units), world units
 * (World001Inches at 1000 per inch, World01MM at 2540 per inch) and sheet or buffer pixels;
 * Convert is the dispatcher and GetRegion supplies full-page bounds. GetSheet refreshes the two
 * image-buffer fields for the current sheet before Populate runs. Most readers dereference the
 * record without a null check, so _lpslk must point at a valid record before they are called.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using Leadtools;
using Leadtools.Codecs;

using Tune = Renvivik.ScanTools.SLK.Tune;
using Metric = Renvivik.ScanTools.SLK.Metric;
using TimingMarkSearch = Renvivik.ScanTools.SLK.TimingMarkSearch;
using LightSource = Renvivik.ScanTools.SLK.LightSource;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    internal sealed unsafe partial class ImageSource : IDisposable
    {
        /// <summary>
        /// Byte offset added to pslip in GetCurrentPrintString. The string read there starts at
        /// this byte and runs to the first zero byte.
        /// </summary>
        private const int PrintSlipNumberStringOffset = 2562;

        /// <summary>
        /// Explicit layout overlays the native record byte for byte, so each FieldOffset must match
        /// the native layout exactly; moving or resizing a field silently changes what is read. The
        /// front map covers bytes 132 to 10131 and the back map 10132 to 20131, and pslip sits
        /// later at 20928. Bytes between the listed offsets belong to the record but are not named
        /// here.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        private unsafe struct SlkRecord
        {
            /// <summary>
            /// GetCommError compares this with 12, 2 and 7, and those values are checked before any
            /// comm_error bit is looked at.
            /// </summary>
            [FieldOffset(0)]
            public uint com_type;

            /// <summary>
            /// Zero makes BuildMark and both BuildAllMarks overloads throw
            /// InvalidOperationException. A nonzero value also makes GetCommError report USB when
            /// com_type is 2.
            /// </summary>
            [FieldOffset(18)]
            public byte digital_option;

            /// <summary>
            /// Read only by HasKeySheetError: a key-sheet error is reported only while this is
            /// zero.
            /// </summary>
            [FieldOffset(40)]
            public int error_code;

            /// <summary>
            /// Only bits 0x0100 and 0x0080 are tested, in HasKeySheetError.
            /// </summary>
            [FieldOffset(44)]
            public int control_err_flag;

            /// <summary>
            /// Bit 0 maps to Overrun and bit 1 to Framing in GetCommError; bit 0 wins when both are
            /// set.
            /// </summary>
            [FieldOffset(56)]
            public int comm_error;

            /// <summary>
            /// Front flags sit in bits 0x01, 0x02 and 0x04, and back flags in 0x1000, 0x2000 and
            /// 0x4000. GetImageQualityCheckErrors picks one group by side.
            /// </summary>
            [FieldOffset(64)]
            public uint image_quality_front_back;

            /// <summary>
            /// Unsigned 16-bit value, widened to int by GetTimingTrackSkew; both skew fields can
            /// only come out non-negative.
            /// </summary>
            [FieldOffset(68)]
            public ushort track_skew_front;

            [FieldOffset(70)]
            public ushort track_skew_back;

            /// <summary>
            /// Number of timing tracks on this side. Values below 1 mean the side has no timing
            /// track, and BuildMark, GetMark and the region code treat that as an error or an empty
            /// grid. A positive value is the upper bound for Track.
            /// </summary>
            [FieldOffset(120)]
            public int timing_marks_front;

            [FieldOffset(124)]
            public int timing_marks_back;

            /// <summary>
            /// One signed byte per cell. GetMark reads element (Cell - 1) + (Track - 1) *
            /// SlkGetOMRLength() and reinterprets it as a byte.
            /// </summary>
            [FieldOffset(132)]
            public fixed sbyte front_image_map[10000];

            [FieldOffset(10132)]
            public fixed sbyte back_image_map[10000];

            /// <summary>
            /// Native pointer to a print-slip buffer; GetCurrentPrintString dereferences it at
            /// PrintSlipNumberStringOffset, so it must be non-null when that method is called.
            /// </summary>
            [FieldOffset(20928)]
            public sbyte* pslip;
        }

        /// <summary>
        /// Replaced on every GetSheet call: it holds the image buffer when the front was digitized,
        /// otherwise null.
        /// </summary>
        internal ImageBuffer _GrayScaleBuffer;
        /// <summary>
        /// Replaced on every GetSheet call: it is filled only when IsMustang returns nonzero for
        /// _FEAT, otherwise null.
        /// </summary>
        internal ImageBuffer _AlternateStreamBuffer;
        /// <summary>
        /// Raw address of the native record; the slk property reinterprets it as SlkRecord without
        /// copying.
        /// </summary>
        private void* _lpslk;
        /// <summary>
        /// Passed to IsMustang after a cast to CSlkFeatures*, deciding whether GetSheet fetches an
        /// alternate-stream buffer.
        /// </summary>
        private void* _FEAT;
        /// <summary>
        /// Reported as-is by HasAlternateStream; nothing in this class assigns it.
        /// </summary>
        private bool _HasAlternateStream;
        /// <summary>
        /// Cached copy of the last value given to SetAdaptiveFlags, so GetAdaptiveFlags answers
        /// without a native call.
        /// </summary>
        private byte AdaptiveFunctionsFlags;
        internal bool useGuideColumnAsOrigin;

        /// <summary>
        /// Returns a ref into unmanaged memory, so each access reads the native record as it is at
        /// that moment and no copy is taken. _lpslk must be non-null and point at a block at least
        /// as large as the highest field offset plus its size, or the dereference reads invalid
        /// memory.
        /// </summary>
        private ref SlkRecord slk
        {
            get
            {
                return ref *(SlkRecord*)this._lpslk;
            }
        }

        /// <summary>
        /// The flag is inverted because the tune parameter disables the feature: true sends 0 and
        /// false sends 1. It uses no instance state.
        /// </summary>
        internal static void EnableMustangEarlyFeed(bool newValue)
        {
            SlkSetTuneParams(Tune.EarlyFeedDisable, newValue ? 0 : 1);
        }

        /// <summary>
        /// Colour maps to 24-bit RGB, and every single-channel source (Gray, Red, Green, Blue,
        /// Infrared, Ultraviolet) maps to 8-bit gray. Bitone has no pixel format and throws, as
        /// does any value outside the listed cases; callers must filter Bitone out first.
        /// </summary>
        internal static PixelFormat PixelFormatFromLightSource(LightSource slkLightSource)
        {
            PixelFormat pixelFormat;
            switch (slkLightSource)
            {
                case LightSource.Gray:
                    pixelFormat = PixelFormat.Gray8;
                    break;
                case LightSource.Color:
                    pixelFormat = PixelFormat.Rgb24;
                    break;
                case LightSource.Bitone:
                    throw new ArgumentOutOfRangeException("slkLightSource", (int)slkLightSource, "Cannot map Bitone to PixelFormat");
                case LightSource.Red:
                case LightSource.Green:
                case LightSource.Blue:
                case LightSource.Infrared:
                case LightSource.Ultraviolet:
                    pixelFormat = PixelFormat.Gray8;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("slkLightSource", (int)slkLightSource, "Cannot map unknown value to PixelFormat");
            }
            return pixelFormat;
        }

        /// <summary>
        /// One-to-one mapping of the eight named light sources; unlike PixelFormatFromLightSource,
        /// Bitone is accepted here. Any other value throws a plain Exception whose message carries
        /// the numeric value.
        /// </summary>
        internal static ClippingLightSource ClippingLightSourceFromSlkLightSource(LightSource value)
        {
            switch (value)
            {
                case LightSource.Gray:
                    return ClippingLightSource.Gray;
                case LightSource.Color:
                    return ClippingLightSource.Color;
                case LightSource.Bitone:
                    return ClippingLightSource.Bitone;
                case LightSource.Red:
                    return ClippingLightSource.Red;
                case LightSource.Green:
                    return ClippingLightSource.Green;
                case LightSource.Blue:
                    return ClippingLightSource.Blue;
                case LightSource.Infrared:
                    return ClippingLightSource.Infrared;
                case LightSource.Ultraviolet:
                    return ClippingLightSource.Ultraviolet;
                default:
                    throw new Exception(string.Format("Unable to convert SLK::LightSource {0} to ClippingLightSource", (int)value));
            }
        }

        /// <summary>
        /// Returns whatever GetSheet last stored, so it is null before the first GetSheet and for
        /// sheets whose front was not digitized. The attribute only hides the getter from editor
        /// browsing.
        /// </summary>
        public ImageBuffer GrayScaleBuffer
        {
            [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
            get
            {
                return _GrayScaleBuffer;
            }
        }

        public ImageBuffer AlternateStreamBuffer
        {
            get
            {
                return _AlternateStreamBuffer;
            }
        }


        /// <summary>
        /// Reads the record directly, so the count reflects the last sheet the native side
        /// processed. It gives the same value as MaxTrack.
        /// </summary>
        internal int GetTimingMarkCount(SideOfSheet side)
        {
            int value;
            if (SideOfSheet.Front == side)
            {
                value = this.slk.timing_marks_front;
            }
            else
            {
                value = this.slk.timing_marks_back;
            }
            return value;
        }

        /// <summary>
        /// The only member here that checks _lpslk for null before reading. It returns true
        /// whenever it returns at all; failure surfaces only as InternalException.
        /// </summary>
        internal bool GetTimingTrackSkew(out int frontSkew, out int backSkew)
        {
            if (this._lpslk == null)
            {
                throw new InternalException("Slk GetTimingTrackSkew - unexpected slk pointer is null");
            }

            frontSkew = this.slk.track_skew_front;
            backSkew = this.slk.track_skew_back;
            return true;
        }

        internal unsafe bool GetThicknessMeasure(out int mils, out int scannerCounts, out int maxAllowedScannerCounts)
        {
            // Success means the native status equals SetThickness.Success. The three out values
            // are whatever the native call wrote, and callers should trust them only when the
            // result is true.
            bool result = Renvivik.ScanTools.SLK.Results.SetThickness.Success == SlkGetThicknessMeasure(out mils, out scannerCounts, out maxAllowedScannerCounts);

            // Keeps this instance reachable until the native call has returned; the same call
            // follows many native calls below for that reason.
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Each side's three bits become flags OR-ed into one result, so several problems can be
        /// reported together. Example: qualityFlags 0x2005 gives Skew | WhiteBlack for the front
        /// (bits 0x01 and 0x04) and Contrast for the back (bit 0x2000).
        /// </summary>
        internal ImageQualityCheck GetImageQualityCheckErrors(SideOfSheet sideOfSheet)
        {
            ImageQualityCheck errors = ImageQualityCheck.OK;
            uint qualityFlags = this.slk.image_quality_front_back;
            if (SideOfSheet.Front == sideOfSheet)
            {
                errors |= ((qualityFlags & 0x01UL) != 0 ? ImageQualityCheck.Skew : ImageQualityCheck.OK);
                errors |= ((qualityFlags & 0x02UL) != 0 ? ImageQualityCheck.Contrast : ImageQualityCheck.OK);
                errors |= ((qualityFlags & 0x04UL) != 0 ? ImageQualityCheck.WhiteBlack : ImageQualityCheck.OK);
            }
            else
            {
                errors |= ((qualityFlags & 0x1000UL) != 0 ? ImageQualityCheck.Skew : ImageQualityCheck.OK);
                errors |= ((qualityFlags & 0x2000UL) != 0 ? ImageQualityCheck.Contrast : ImageQualityCheck.OK);
                errors |= ((qualityFlags & 0x4000UL) != 0 ? ImageQualityCheck.WhiteBlack : ImageQualityCheck.OK);
            }
            return errors;
        }

        /// <summary>
        /// The connection type is checked before the error bits: com_type 12 returns USB and 7
        /// returns USB3, and 2 returns USB when digital_option is nonzero, without reading
        /// comm_error. Otherwise bit 0 wins over bit 1: e = 3 gives Overrun, e = 2 gives Framing,
        /// and e = 0 falls back to USB.
        /// </summary>
        internal CommError GetCommError()
        {
            uint commType = this.slk.com_type;
            if (12u == commType)
            {
                return CommError.USB;
            }
            else if (2u == commType && 0 != this.slk.digital_option)
            {
                return CommError.USB;
            }
            else if (7u == commType)
            {
                return CommError.USB3;
            }
            else
            {
                int e = this.slk.comm_error;
                if ((e & 0x00000001) != 0)
                {
                    return CommError.Overrun;
                }
                else
                {
                    return ((e & 0x00000002) != 0 ? CommError.Framing : CommError.USB);
                }
            }
        }

        internal bool HasKeySheetError()
        {
            // In C#, + binds tighter than &, so the mask is 0x180. Example: control_err_flag 0x80
            // with error_code 0 returns true, but the same flag with error_code 5 returns false.
            if ((this.slk.control_err_flag & 0x0100 + 0x0080) != 0 && this.slk.error_code == 0)
                return true;
            return false;
        }

        internal void SetAdaptiveFlags(byte adaptiveFunctionsFlags)
        {
            // The field is stored before the native call, so GetAdaptiveFlags returns the
            // requested value no matter what the native side does with it.
            this.AdaptiveFunctionsFlags = adaptiveFunctionsFlags;
            SlkAdaptiveSetFlags(adaptiveFunctionsFlags);
            GC.KeepAlive(this);
        }

        internal byte GetAdaptiveFlags()
        {
            return this.AdaptiveFunctionsFlags;
        }

        /// <summary>
        /// Returns the previous state, not the new one. The native setter runs only when the state
        /// actually changes, so repeating the current value costs no native call.
        /// </summary>
        internal bool SetIsEnabledTimingTrackAcqusition(bool newValue)
        {
            bool oldValue = IsEnabledTimingTrackAcqusition();
            if (newValue != oldValue)
            {
                SlkSetTuneParams(Tune.TimingKeepTrackRegister,
                  newValue ? 1 : 0);
            }

            GC.KeepAlive(this);
            return oldValue;
        }

        /// <summary>
        /// Any nonzero status from the native setter becomes ArgumentException. The -100 to 100
        /// range in the message is not tested here; the native setter's return code alone decides.
        /// </summary>
        internal void MaxSkewGuideEdge(int value)
        {
            if (0 != SlkSetTuneParams(Tune.MaxSkewGuideEdge, value))
            {
                throw new ArgumentException("Value must be between -100 to 100. 0 is normal.");
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same contract as MaxSkewGuideEdge, applied to the leading-edge tune parameter.
        /// </summary>
        internal void MaxSkewLeadingEdge(int value)
        {
            if (0 != SlkSetTuneParams(Tune.MaxSkewLeadingEdge, value))
            {
                throw new ArgumentException("Value must be between -100 to 100. 0 is normal.");
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same contract as MaxSkewGuideEdge, applied to the trailing-edge tune parameter.
        /// </summary>
        internal void MaxSkewTrailingEdge(int value)
        {
            if (0 != SlkSetTuneParams(Tune.MaxSkewTrailingEdge, value))
            {
                throw new ArgumentException("Value must be between -100 to 100. 0 is normal.");
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Checked twice: values outside 0 to 150 inclusive throw ArgumentOutOfRangeException
        /// before any native call, and a nonzero native status afterwards throws ArgumentException.
        /// </summary>
        internal void MaxEdgeThreshold(int value)
        {
            if (0 > value || 150 < value)
            {
                throw new ArgumentOutOfRangeException("MaxEdgeThreshold", "must be between 0 and 150");
            }
            if (0 != SlkSetTuneParams(Tune.MaxEdgeThreshold, value))
            {
                throw new ArgumentException("Value must be between 0 to 150. 90 is normal.");
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Accepts 0 to 130 inclusive. A nonzero native status becomes InternalException with the
        /// status code in the message, not an argument error.
        /// </summary>
        internal void SetTimingMarkThreshold(int value)
        {
            if (0 > value || 130 < value)
            {
                throw new ArgumentOutOfRangeException("TimingMarkThreshold", "must be between 0 and 130");
            }
            int result = SlkSetTuneParams(Tune.MarkThreshold, value);
            if (0 != result)
            {
                throw new InternalException(
                  string.Format("Renvivik::ScanTools::Prisma::Runtime::Slk::SetTimingMarkThreshold() - {0}", result)
                );
            }

            GC.KeepAlive(this);
        }

        internal void SetTimingMarkSkewTolerance(int value)
        {
            // The upper test uses <=, so the accepted range is 0 to 34: 34 passes and 35 throws.
            if (0 > value || 35 <= value)
            {
                throw new ArgumentOutOfRangeException("TimingMarkSkewTolerance",
                    string.Format("must be between {0} and {1}", 0, 35));
            }
            int result = SlkSetTuneParams(Tune.TMSkewTolerance, value);
            if (0 != result)
            {
                throw new InternalException(
                  string.Format("Renvivik::ScanTools::Prisma::Runtime::Slk::SetTimingMarkSkewTolerance() - {0}", result)
                );
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Maps the side to its camera and asks the native side for that camera's search direction.
        /// </summary>
        internal SearchDirection GetSearchDirection(SideOfSheet side)
        {
            TimingMarkSearch direction =
              SlkGetTMSearchDirection(SideOfSheet.Front == side ? Renvivik.ScanTools.SLK.Camera.Front : Renvivik.ScanTools.SLK.Camera.Back);

            if (TimingMarkSearch.RightToLeft == direction)
            {
                return SearchDirection.RightToLeft;
            }
            else
            {
                // Any value other than RightToLeft is returned as LeftToRight; only debug builds
                // assert that it really was LeftToRight.
                Debug.Assert(TimingMarkSearch.LeftToRight == direction);
                return SearchDirection.LeftToRight;
            }
        }

        /// <summary>
        /// Wraps the unit in a fresh options object and forwards to the options overload.
        /// </summary>
        internal void SetTimingTrack(SideOfSheet side, Location[] timingTrack, UnitOfMeasure unitOfMeasure)
        {
            TimingTrackSetterOptions options = new TimingTrackSetterOptions();
            options.UnitOfMeasure = unitOfMeasure;
            this.SetTimingTrack(side, timingTrack, options);
        }

        /// <summary>
        /// With no unit given, the track positions are taken as BufferPixels.
        /// </summary>
        internal void SetTimingTrack(SideOfSheet side, Location[] timingTrack)
        {
            TimingTrackSetterOptions options = new TimingTrackSetterOptions();
            options.UnitOfMeasure = UnitOfMeasure.BufferPixels;
            this.SetTimingTrack(side, timingTrack, options);
        }

        /// <summary>
        /// Zero works as a wildcard. Track 0 rebuilds every mark on both sides through
        /// BuildAllMarks(false, ...), whatever sos says, and Cell 0 calls this method once for each
        /// cell from 1 to the maximum. Example: Track 2, Cell 0 with 48 cells gives 48 recursive
        /// calls, Cell 1 to 48, each validated separately.
        /// </summary>
        internal void BuildMark(SideOfSheet sos, int Track, int Cell, MarkStyle markStyle)
        {
            // Only digitizing scanners may build marks; the check runs before the wildcards so
            // that an OMR-only scanner fails even for Track 0.
            if (0 == this.slk.digital_option)
            {
                throw new System.InvalidOperationException(
                    "This method is invalid for OMR scanners. Use Scanner.ImageCapable before calling this method."
                    );
            }
            int timing_marks;
            int t;
            if (0 == Track)
            {   // build all tracks.
                BuildAllMarks(false, markStyle);
                return;
            }
            else if (0 == Cell)
            {   // build all cells in the target track
                // The loop reuses the Cell parameter as its counter and calls
                // GenGetMaxCellCount(SlkGetCellSpacing()) again on each iteration.
                for (Cell = 1; Cell <= GenGetMaxCellCount(SlkGetCellSpacing()); Cell++)
                {
                    this.BuildMark(sos, Track, Cell, markStyle);
                }
                return;
            }
            if (SideOfSheet.Front == sos)
            {
                timing_marks = this.slk.timing_marks_front;
            }
            else
            {
                timing_marks = this.slk.timing_marks_back;
            }
            // Checked before the range tests, so a side without tracks gives
            // InvalidOperationException rather than an out-of-range error.
            if (timing_marks < 1)
            {
                throw new System.InvalidOperationException(
                    System.String.Format("There is no timing track for this side of the sheet: {0}.", sos)
                    );
            }
            int max_cells = GenGetMaxCellCount(SlkGetCellSpacing());
            if (Track < 1 || Track > timing_marks)
            {
                throw new System.ArgumentOutOfRangeException(
                    System.String.Format("Track must be range [1-{0}]", timing_marks)
                    );
            }
            if (Cell < 1 || Cell > max_cells)
            {
                throw new System.ArgumentOutOfRangeException(
                    System.String.Format("Cell must be range [1-{0}]", max_cells)
                    );
            }
            if (SideOfSheet.Front == sos)
            {
                t = Track;
            }
            else
            {
                // Back-side tracks are addressed by setting bit 0x80: track 3 on the front stays
                // 3, while track 3 on the back becomes 0x83.
                t = Track | 0x80;   // set high bit
            }
            // The same cell and track are passed as both the start and end pair, which confines
            // the request to this one position.
            int result = SlkBuildBubbles(Cell, t, 1, 1, Cell, t, markStyle);
            if (0 != result)
            {
                throw new InternalException(
                  System.String.Format("Slk::BuildAllMarks: SlkBuildBubbles returned error code {0}", result)
                  );
            }

            GC.KeepAlive(this);
        }

        internal void SetCellMap(SideOfSheet side, Location[] cellMap)
        {
        }

        /// <summary>
        /// A hybrid region holds grid coordinates plus world offsets. The grid part is checked as a
        /// Cell region, then converted to the target world unit, and each world offset is bounded
        /// by the smaller of max and the converted coordinate on the same axis. Example: with max
        /// 500, a converted Start.X of 800 bounds Start.WorldOffsetX by 500, and a converted
        /// Start.X of 300 bounds it by 300.
        /// </summary>
        internal void ValidateHybridRegion(Region region, UnitOfMeasure unitOfMeasure, int max)
        {
            int timingTracks;
            if (SideOfSheet.Front == region.Side)
            {
                timingTracks = this.slk.timing_marks_front;
            }
            else
            {
                timingTracks = this.slk.timing_marks_back;
            }
            if (1 > timingTracks)
            {
                throw new ArgumentException(
                    string.Format("There are no timing marks on the scanned form for the {0} side.",
                      region.Side.ToString()),
                      "region"
                      );
            }
            // Rebuilding as Cell drops the world offsets, so ValidateRegion takes its Cell branch
            // and checks only track and cell numbers.
            Region outRegion = new Region(region.Side, new Position(UnitOfMeasure.Cell, region.Start.X, region.Start.Y), new Position(UnitOfMeasure.Cell, region.End.X, region.End.Y));
            this.ValidateRegion(outRegion);
            // Convert from Cell to a world unit goes through ConvertOmrToBufferOrEnglish for
            // inches, and additionally through ConvertWorldToWorld for the metric unit.
            Region result = this.Convert(outRegion, unitOfMeasure);
            int rWidth = max < result.Start.X ? max : result.Start.X;
            ValidateWorldOffset(region.Start.WorldOffsetX, rWidth, "Start.WorldOffsetX");
            int rHeight = max < result.Start.Y ? max : result.Start.Y;
            ValidateWorldOffset(region.Start.WorldOffsetY, rHeight, "Start.WorldOffsetY");
            int lWidth = max < result.End.X ? max : result.End.X;
            ValidateWorldOffset(region.End.WorldOffsetX, lWidth, "End.WorldOffsetX");
            int lHeight = max < result.End.Y ? max : result.End.Y;
            ValidateWorldOffset(region.End.WorldOffsetY, lHeight, "End.WorldOffsetY");

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Null and empty regions are rejected first, then the check depends on the unit. Cell
        /// needs timing tracks on the side. Both world units also enforce a minimum width and
        /// height from app metrics and a maximum from the full-page region. The hybrid units go to
        /// ValidateHybridRegion with a unit-specific maximum, and both pixel units get only the
        /// bounds check. A unit outside these cases passes with no check.
        /// </summary>
        internal void ValidateRegion(Region region)
        {
            if (null == region)
            {
                throw new System.ArgumentNullException("region");
            }
            else if (region.IsEmpty())
            {
                throw new System.ArgumentException("The region is empty.", "region");
            }
            int timingTracks;
            switch (region.UnitOfMeasure)
            {
                case UnitOfMeasure.Cell:
                    {
                        if (SideOfSheet.Front == region.Side)
                        {
                            timingTracks = this.slk.timing_marks_front;
                        }
                        else
                        {
                            timingTracks = this.slk.timing_marks_back;
                        }
                        if (1 > timingTracks)
                        {
                            throw new ArgumentException(
                                string.Format("There are no timing marks on the scanned form for the {0} side.",
                                  region.Side.ToString()),
                                  "region"
                                  );
                        }
                        // GetRegion returns Empty when no image buffer is available, which here
                        // becomes an InternalException instead of an argument error.
                        Region umax = this.GetRegion(region.Side, region.UnitOfMeasure);
                        if (umax.IsEmpty())
                        {
                            throw new InternalException(
                                string.Format(
                                    "ValidateRegion(Region^): Cannot convert region for side of sheet '{0}' to unit of measure '{1}'.",
                                    region.Side.ToString(),
                                    region.UnitOfMeasure.ToString()
                                    )
                                );
                        }
                        this.ValidateRegion(region, umax);
                        break;
                    }
                case UnitOfMeasure.World001Inches:
                    {
                        Region umax = this.GetRegion(region.Side, region.UnitOfMeasure);
                        if (umax.IsEmpty())
                        {
                            throw new InternalException(
                                string.Format(
                                    "ValidateRegion(Region^): Cannot convert region for side of sheet '{0}' to unit of measure '{1}'.",
                                    region.Side.ToString(),
                                    region.UnitOfMeasure.ToString()
                                    )
                                );
                        }
                        // The minimum width and height come from app metrics in the same unit as
                        // the region, so they compare directly with Width and Height.
                        int minWidth = GenGetAppMetric(AppMetricIds_et.Min_Tmark2Tmark_in);
                        int minHeight = GenGetAppMetric(AppMetricIds_et.Min_Track2Track_in);
                        if (region.Width < minWidth || region.Width > umax.Width)
                        {
                            throw new ArgumentOutOfRangeException(
                                "region",
                                string.Format("Width must be between {0} and {1}. ", minWidth, umax.Width)
                                );
                        }
                        if (region.Height < minHeight || region.Height > umax.Height)
                        {
                            throw new ArgumentOutOfRangeException(
                                "region",
                                string.Format("Height must be between {0} and {1}. ", minHeight, umax.Height)
                                );
                        }
                        // The size checks run first, so a region that is both too small and
                        // misplaced reports the size problem.
                        ValidateRegion(region, umax);
                        break;
                    }
                case UnitOfMeasure.World01MM:
                    {
                        int minWidth = GenGetAppMetric(AppMetricIds_et.Min_Tmark2Tmark_mm);
                        int minHeight = GenGetAppMetric(AppMetricIds_et.Min_Track2Track_mm);
                        Region umax = this.GetRegion(region.Side, region.UnitOfMeasure);
                        if (umax.IsEmpty())
                        {
                            throw new InternalException(
                                string.Format(
                                    "ValidateRegion(Region^): Cannot convert region for side of sheet '{0}' to unit of measure '{1}'.",
                                    region.Side.ToString(),
                                    region.UnitOfMeasure.ToString()
                                    )
                                );
                        }
                        if (region.Width < minWidth || region.Width > umax.Width)
                        {
                            throw new ArgumentOutOfRangeException(
                                "region",
                                string.Format("Width must be between {0} and {1}. ", minWidth, umax.Width)
                                );
                        }
                        if (region.Height < minHeight || region.Height > umax.Height)
                        {
                            throw new ArgumentOutOfRangeException(
                                "region",
                                string.Format("Height must be between {0} and {1}. ", minHeight, umax.Height)
                                );
                        }
                        ValidateRegion(region, umax);
                        break;
                    }
                case UnitOfMeasure.HybridWorld001Inches:
                    {
                        // Inch and millimetre hybrids differ only in the world unit used for the
                        // conversion and in the metric that caps the offsets.
                        ValidateHybridRegion(region, UnitOfMeasure.World001Inches, GenGetAppMetric(AppMetricIds_et.Max_Tmark2EOF_v6_in));
                        break;
                    }
                case UnitOfMeasure.HybridWorld01MM:
                    {
                        ValidateHybridRegion(region, UnitOfMeasure.World01MM, GenGetAppMetric(AppMetricIds_et.Max_Tmark2EOF_v6_mm));
                        break;
                    }
                case UnitOfMeasure.SheetPixels:
                case UnitOfMeasure.BufferPixels:
                    {
                        Region umax = this.GetRegion(region.Side, region.UnitOfMeasure);
                        if (umax.IsEmpty())
                        {
                            throw new InternalException(
                                string.Format(
                                    "ValidateRegion(Region^): Cannot convert region for side of sheet '{0}' to unit of measure '{1}'.",
                                    region.Side.ToString(),
                                    region.UnitOfMeasure.ToString()
                                    )
                                );
                        }
                        this.ValidateRegion(region, umax);
                        break;
                    }
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Bounds check against a reference region. For Cell and both hybrid units End may equal
        /// Start, so a single cell from 5 to 5 is valid; every other unit needs End strictly
        /// greater than Start. Example: BufferPixels with Start.X 5 and End.X 5 fails, and the
        /// message gives the range as [6, gold.End.X].
        /// </summary>
        internal void ValidateRegion(Region region, Region gold)
        {
            if (null == region)
            {
                throw new ArgumentNullException("region");
            }
            else if (null == gold)
            {
                throw new ArgumentNullException("gold");
            }
            bool hybrid = UnitOfMeasure.Cell == region.UnitOfMeasure
              || UnitOfMeasure.HybridWorld001Inches == region.UnitOfMeasure
              || UnitOfMeasure.HybridWorld01MM == region.UnitOfMeasure;
            // Start must lie within gold, inclusive at both ends; End is then bounded below by
            // Start rather than by gold.Start.
            if (region.Start.X < gold.Start.X || region.Start.X > gold.End.X)
            {
                throw new ArgumentOutOfRangeException("region", region.Start.X, string.Format("Start.X must be in the range [{0}, {1}]. ", gold.Start.X, gold.End.X));
            }
            int x = region.End.X;
            if (hybrid)
            {
                if (x < region.Start.X || x > gold.End.X)
                {
                    ArgumentOutOfRangeException ex1 = new ArgumentOutOfRangeException(
                        "region",
                        x,
                        string.Format("End.X must be in the range [{0}, {1}]. ", region.Start.X, gold.End.X));
                    throw ex1;
                }
            }
            else if (x <= region.Start.X || x > gold.End.X)
            {
                ArgumentOutOfRangeException ex2 = new ArgumentOutOfRangeException(
                    "region",
                    x,
                    string.Format("End.X must be in the range [{0}, {1}]. ", region.Start.X + 1, gold.End.X));
                throw ex2;
            }
            if (region.Start.Y < gold.Start.Y || region.Start.Y > gold.End.Y)
            {
                ArgumentOutOfRangeException ex1 = new ArgumentOutOfRangeException(
                    "region",
                    region.Start.Y,
                    String.Format("Start.Y must be in the range [{0}, {1}]. ", gold.Start.Y, gold.End.Y)
                    );
                throw ex1;
            }
            int y = region.End.Y;
            if (hybrid)
            {
                if (y < region.Start.Y || y > gold.End.Y)
                {
                    ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException(
                        "region",
                        y,
                        String.Format("End.Y must be in the range [{0}, {1}]. ", region.Start.Y, gold.End.Y));
                    throw ex;
                }
            }
            else if (y <= region.Start.Y || y > gold.End.Y)
            {
                ArgumentOutOfRangeException ex = new ArgumentOutOfRangeException(
                    "region",
                    y,
                    String.Format("End.Y must be in the range [{0}, {1}]. ", region.Start.Y + 1, gold.End.Y));
                throw ex;
            }
        }

        internal bool HasAlternateStream()
        {
            return this._HasAlternateStream;
        }

        /// <summary>
        /// Both buffer fields are replaced before Populate runs, so each call drops the previous
        /// sheet's buffers; an unavailable stream leaves null rather than a stale buffer.
        /// </summary>
        internal Sheet GetSheet()
        {
            Sheet sheet = new Sheet();

            // GrayScale Buffers
            if (this.DigitizedFront())
            {
                _GrayScaleBuffer = this.GetImageBuffer();
            }
            else
            {
                _GrayScaleBuffer = null;
            }

            // AlternateStream Buffers
            if (0 != IsMustang((CSlkFeatures*)this._FEAT))
            {
                _AlternateStreamBuffer = GetAlternateImageBuffer();
            }
            else
            {
                _AlternateStreamBuffer = null;
            }

            this.Populate(sheet);

            GC.KeepAlive(this);
            return sheet;
        }

        /// <summary>
        /// Pure mapping from side to camera; it reads no record fields.
        /// </summary>
        internal Renvivik.ScanTools.SLK.Camera Camera(SideOfSheet side)
        {
            Renvivik.ScanTools.SLK.Camera camera = SideOfSheet.Front == side ? Renvivik.ScanTools.SLK.Camera.Front : Renvivik.ScanTools.SLK.Camera.Back;

            return camera;
        }

        private void DestroySlkImpl()
        {
        }

        /// <summary>
        /// Horizontal resolution is per camera, so front and back may differ.
        /// </summary>
        internal double DpiX(SideOfSheet side)
        {
            double value = SlkGetRealDpiX(this.Camera(side));

            GC.KeepAlive(this);
            return value;
        }

        /// <summary>
        /// Vertical resolution comes from one scanner metric, so the side argument does not affect
        /// the result.
        /// </summary>
        internal double DpiY(SideOfSheet side)
        {
            double value = SlkGetScannerMetrics(Metric.VerticalDpi);

            GC.KeepAlive(this);
            return value;
        }

        /// <summary>
        /// Converts a pixel count to world units by dividing by dpi and scaling by 1000 or 2540 per
        /// inch. Example: 300 pixels at 200 dpi is 1.5 inches, which gives 1500 in World001Inches
        /// or 3810 in World01MM. Any other unit returns 0.0.
        /// </summary>
        internal double SheetPixelToWorld(SideOfSheet side, bool isX, int iPixel, UnitOfMeasure uom)
        {
            double dpi;
            if (isX)
            {
                dpi = SlkGetRealDpiX(this.Camera(side));
            }
            else
            {
                dpi = SlkGetScannerMetrics(Metric.VerticalDpi);
            }
            GC.KeepAlive(this);

            double value = 0.0;
            if (uom == UnitOfMeasure.World01MM)
            {
                value = (iPixel * 2540.0) / dpi;
            }
            else if (uom == UnitOfMeasure.World001Inches)
            {
                value = (iPixel * 1000.0) / dpi;
            }
            return value;
        }

        /// <summary>
        /// Two steps: world to sheet pixels with the scanner's dpi, then sheet to buffer pixels
        /// through SheetToBufferPixel. Truncation in the first step carries into the second.
        /// </summary>
        internal int WorldToBufferPixel(SideOfSheet side, bool isX, int iWorld, UnitOfMeasure uom)
        {
            return this.SheetToBufferPixel(side, isX, this.WorldToSheetPixel(side, isX, iWorld, uom));
        }

        /// <summary>
        /// Inverse of SheetPixelToWorld, truncated toward zero by the int cast. Example: 1000
        /// thousandths of an inch at 200 dpi is 200 pixels, while 1 thousandth is 0.2 and becomes
        /// 0. Units other than the two world units give 0.
        /// </summary>
        internal int WorldToSheetPixel(SideOfSheet side, bool isX, int iWorld, UnitOfMeasure uom)
        {
            double dpi;
            if (isX)
            {
                dpi = SlkGetRealDpiX(this.Camera(side));
            }
            else
            {
                dpi = SlkGetScannerMetrics(Metric.VerticalDpi);
            }
            GC.KeepAlive(this);

            double value = 0.0;
            if (uom == UnitOfMeasure.World01MM)
            {
                value = (iWorld * dpi) / 2540.0;
            }
            else if (uom == UnitOfMeasure.World001Inches)
            {
                value = (iWorld * dpi) / 1000.0;
            }
            return (int)value;
        }

        /// <summary>
        /// A non-null region always ends in NotSupportedException; only null is told apart, as
        /// ArgumentNullException.
        /// </summary>
        internal Region ConvertEnglishToHybridEnglish(Region region)
        {
            if (null == region)
            {
                throw new System.ArgumentNullException("in");
            }

            throw new System.NotSupportedException("Conversion from an absolute world measure to a cell and timing mark based unit of measure.");
        }

        /// <summary>
        /// Accepts only SheetPixels input. X values use the side's camera dpi and Y values the
        /// vertical dpi, and each of the four coordinates is truncated separately.
        /// </summary>
        internal Region ConvertSheetPixelsToWorld(Region region, UnitOfMeasure uom)
        {
            if (null == region)
            {
                throw new System.ArgumentNullException("region");
            }
            else if (region.UnitOfMeasure != UnitOfMeasure.SheetPixels)
            {
                throw new ArgumentOutOfRangeException("region", region, "UnitOfMeasure member must be SheetPixels");
            }
            switch (uom)
            {
                case UnitOfMeasure.World001Inches:
                case UnitOfMeasure.World01MM:
                    {
                        Position end = new Position(uom, (int)(this.SheetPixelToWorld(region.Side, true, region.End.X, uom)), (int)(this.SheetPixelToWorld(region.Side, false, region.End.Y, uom)));
                        Position start = new Position(uom, (int)(this.SheetPixelToWorld(region.Side, true, region.Start.X, uom)), (int)(this.SheetPixelToWorld(region.Side, false, region.Start.Y, uom)));
                        return new Region(region.Side, start, end);
                    }
            }
            // Reached only for target units other than the two world units, since both world cases
            // return inside the switch.
            throw new ArgumentOutOfRangeException("uom", uom, "Must be World001Inches or World01MM");
        }

        /// <summary>
        /// Inverse of ConvertSheetPixelsToWorld; the source unit picks the 1000 or 2540 scale and
        /// each pixel coordinate is truncated.
        /// </summary>
        internal Region ConvertWorldToSheetPixels(Region region)
        {
            if (null == region)
            {
                throw new System.ArgumentNullException("region");
            }
            else if (region.UnitOfMeasure != UnitOfMeasure.World001Inches && region.UnitOfMeasure != UnitOfMeasure.World01MM)
            {
                throw new ArgumentOutOfRangeException("region", region, "UnitOfMeasure member must be World001Inches or World01MM");
            }
            UnitOfMeasure uom = region.UnitOfMeasure;
            Position end = new Position(UnitOfMeasure.SheetPixels, this.WorldToSheetPixel(region.Side, true, region.End.X, uom), this.WorldToSheetPixel(region.Side, false, region.End.Y, uom));
            Position start = new Position(UnitOfMeasure.SheetPixels, this.WorldToSheetPixel(region.Side, true, region.Start.X, uom), this.WorldToSheetPixel(region.Side, false, region.Start.Y, uom));
            return new Region(region.Side, start, end);
        }

        internal Region ConvertSheetPixelsToEnglish(Region region)
        {
            return this.ConvertSheetPixelsToWorld(region, UnitOfMeasure.World001Inches);
        }

        internal Region ConvertSheetPixelsToMetric(Region region)
        {
            return this.ConvertSheetPixelsToWorld(region, UnitOfMeasure.World01MM);
        }

        /// <summary>
        /// Only four unit pairs are handled: inches and millimetres in both directions, for plain
        /// world and for hybrid units. Any other pair, including same-unit requests, throws. For
        /// hybrid pairs the grid X and Y pass through unchanged and only the world offsets are
        /// scaled. Example: 100 hundredths of a millimetre becomes 39 thousandths (39.37
        /// truncated), and converting 39 back gives 99, so round trips can lose a unit.
        /// </summary>
        internal Region ConvertWorldToWorld(Region region, UnitOfMeasure uom)
        {
            if (null == region)
            {
                throw new System.ArgumentNullException("region");
            }
            if (UnitOfMeasure.World001Inches == region.UnitOfMeasure && UnitOfMeasure.World01MM == uom)
            {
                Position end = new Position(UnitOfMeasure.World01MM, (int)(region.End.X * 2540.0 / 1000.0), (int)(region.End.Y * 2540.0 / 1000.0));
                Position start = new Position(UnitOfMeasure.World01MM, (int)(region.Start.X * 2540.0 / 1000.0), (int)(region.Start.Y * 2540.0 / 1000.0));

                Region result = new Region(region.Side, start, end);
                GC.KeepAlive(this);
                return result;
            }
            else if (UnitOfMeasure.World01MM == region.UnitOfMeasure && UnitOfMeasure.World001Inches == uom)
            {
                Position end = new Position(UnitOfMeasure.World001Inches, (int)(region.End.X * 1000.0 / 2540.0), (int)(region.End.Y * 1000.0 / 2540.0));
                Position start = new Position(UnitOfMeasure.World001Inches, (int)(region.Start.X * 1000.0 / 2540.0), (int)(region.Start.Y * 1000.0 / 2540.0));

                Region result = new Region(region.Side, start, end);
                GC.KeepAlive(this);
                return result;
            }
            else if (UnitOfMeasure.HybridWorld01MM == region.UnitOfMeasure && UnitOfMeasure.HybridWorld001Inches == uom)
            {
                Position end = new Position(UnitOfMeasure.HybridWorld001Inches, region.End.X, region.End.Y,
                                            (int)(region.End.WorldOffsetX * 1000.0 / 2540.0),
                                            (int)(region.End.WorldOffsetY * 1000.0 / 2540.0));
                Position start = new Position(UnitOfMeasure.HybridWorld001Inches, region.Start.X, region.Start.Y,
                                              (int)(region.Start.WorldOffsetX * 1000.0 / 2540.0),
                                              (int)(region.Start.WorldOffsetY * 1000.0 / 2540.0));

                Region result = new Region(region.Side, start, end);
                GC.KeepAlive(this);
                return result;
            }
            else if (UnitOfMeasure.HybridWorld001Inches == region.UnitOfMeasure && UnitOfMeasure.HybridWorld01MM == uom)
            {
                Position end = new Position(UnitOfMeasure.HybridWorld01MM, region.End.X, region.End.Y,
                                            (int)(region.End.WorldOffsetX * 2540.0 / 1000.0),
                                            (int)(region.End.WorldOffsetY * 2540.0 / 1000.0));
                Position start = new Position(UnitOfMeasure.HybridWorld01MM, region.Start.X, region.Start.Y,
                                              (int)(region.Start.WorldOffsetX * 2540.0 / 1000.0),
                                              (int)(region.Start.WorldOffsetY * 2540.0 / 1000.0));

                Region result = new Region(region.Side, start, end);
                GC.KeepAlive(this);
                return result;
            }
            throw new ArgumentException("Must be a world unit of measure that is compatible with 'region'.", "uom");
        }

        internal Region ConvertEnglishToMetric(Region region)
        {
            return this.ConvertWorldToWorld(region, UnitOfMeasure.World01MM);
        }

        internal Region ConvertMetricToEnglish(Region region)
        {
            return this.ConvertWorldToWorld(region, UnitOfMeasure.World001Inches);
        }

        internal Region ConvertHybridEnglishToHybridMetric(Region region)
        {
            return this.ConvertWorldToWorld(region, UnitOfMeasure.HybridWorld01MM);
        }

        internal Region ConvertHybridMetricToHybridEnglish(Region region)
        {
            return this.ConvertWorldToWorld(region, UnitOfMeasure.HybridWorld001Inches);
        }

        /// <summary>
        /// The grid runs from cell 1, track 1 to the native maximum cell count and this side's
        /// track count, with X holding cells and Y holding tracks. A side without tracks gives
        /// Region.Empty rather than an exception.
        /// </summary>
        internal Region GetOmrRegion(SideOfSheet side)
        {
            int tracks;
            if (SideOfSheet.Front == side)
            {
                tracks = this.slk.timing_marks_front;
            }
            else
            {
                tracks = this.slk.timing_marks_back;
            }
            if (1 > tracks)
            {
                return Renvivik.ScanTools.Prisma.ApplicationDefinition.Region.Empty;
            }
            Position end = new Position(SlkGetMaxCells(), tracks);
            Position start = new Position(1, 1);
            Region result = new Region(side, start, end);

            GC.KeepAlive(this);
            return result;
        }

        internal string GetCurrentPrintString()
        {
            // Reads single bytes from pslip at the offset up to the first zero byte; pslip must be
            // non-null and the string must be zero-terminated within the buffer.
            return new string(this.slk.pslip + PrintSlipNumberStringOffset);
        }

        /// <summary>
        /// First relabels the coordinates in the target unit, keeping world offsets only when the
        /// target is hybrid; if the source already has that unit, this relabelled copy is returned.
        /// Otherwise the switch picks a route by target: World01MM goes through World001Inches and
        /// then scales, and BufferPixels to inches goes through SheetPixels by recursion. An empty
        /// intermediate result is passed through unchanged.
        /// </summary>
        internal Region Convert(Region region, UnitOfMeasure unitOfMeasure)
        {
            if (null == region)
            {
                throw new System.ArgumentNullException("in");
            }

            bool nonHybrid = true;
            switch (unitOfMeasure)
            {
                case UnitOfMeasure.HybridWorld001Inches:
                case UnitOfMeasure.HybridWorld01MM:
                    nonHybrid = false;
                    break;
            }

            Region local;
            if (nonHybrid)
            {
                Position start = new Position(unitOfMeasure,
                  region.Start.X,
                  region.Start.Y);

                Position end = new Position(unitOfMeasure,
                  region.End.X,
                  region.End.Y);

                local = new Region(region.Side, start, end);
            }
            else
            {
                Position start = new Position(unitOfMeasure,
                  region.Start.X,
                  region.Start.Y,
                  region.Start.WorldOffsetX,
                  region.Start.WorldOffsetY
                  );

                Position end = new Position(unitOfMeasure,
                  region.End.X,
                  region.End.Y,
                  region.End.WorldOffsetX,
                  region.End.WorldOffsetY
                  );

                local = new Region(region.Side, start, end);
            }

            if (region.UnitOfMeasure == local.UnitOfMeasure)
            {
                return local;
            }

            switch (unitOfMeasure)
            {
                case UnitOfMeasure.Cell:
                    {
                        // From a hybrid source the relabelled copy is kept. Example:
                        // HybridWorld001Inches (3,4)-(10,12) becomes Cell (3,4)-(10,12) with the
                        // world offsets dropped.
                        if (UnitOfMeasure.HybridWorld01MM != region.UnitOfMeasure
                            && UnitOfMeasure.HybridWorld001Inches != region.UnitOfMeasure)
                        {
                            throw new System.NotSupportedException(
                              "Conversion from an absolute world measure to a cell and timing mark based unit of measure."
                              );
                        }
                        break;
                    }
                case UnitOfMeasure.World001Inches:
                    {
                        if (UnitOfMeasure.SheetPixels == region.UnitOfMeasure)
                        {
                            local = this.ConvertSheetPixelsToWorld(region, UnitOfMeasure.World001Inches);
                        }
                        else if (UnitOfMeasure.BufferPixels == region.UnitOfMeasure)
                        {
                            Region sheet = this.Convert(region, UnitOfMeasure.SheetPixels);
                            if (sheet.IsEmpty())
                            {
                                local = sheet;
                            }
                            else
                            {
                                local = this.ConvertSheetPixelsToWorld(sheet, UnitOfMeasure.World001Inches);
                            }
                        }
                        else
                        {
                            // Any other source, including Cell and the hybrid units, is resolved
                            // from the timing-mark grid; true asks for inches rather than buffer
                            // pixels.
                            local = this.ConvertOmrToBufferOrEnglish(region, true);
                        }
                        break;
                    }
                case UnitOfMeasure.World01MM:
                    {
                        Region english = this.Convert(region, UnitOfMeasure.World001Inches);
                        if (english.IsEmpty())
                        {
                            local = english;
                        }
                        else
                        {
                            local = this.ConvertWorldToWorld(english, UnitOfMeasure.World01MM);
                        }
                        break;
                    }
                case UnitOfMeasure.HybridWorld001Inches:
                    {
                        // A Cell source falls through to the relabelled copy, keeping its
                        // coordinates and copying its world offsets.
                        if (UnitOfMeasure.Cell != region.UnitOfMeasure)
                        {
                            if (UnitOfMeasure.HybridWorld01MM == region.UnitOfMeasure)
                            {
                                local = this.ConvertWorldToWorld(region, UnitOfMeasure.HybridWorld001Inches);
                            }
                            else
                            {
                                // The result of the inch conversion is only tested for null;
                                // either way the branch ends in an exception, so a plain world or
                                // pixel region can never become a hybrid one.
                                if (null == this.Convert(region, UnitOfMeasure.World001Inches))
                                {
                                    throw new System.ArgumentNullException("in");
                                }
                                throw new System.NotSupportedException(
                                  "Conversion from an absolute world measure to a cell and timing mark based unit of measure."
                                  );
                            }
                        }
                        break;
                    }
                case UnitOfMeasure.HybridWorld01MM:
                    {
                        // Only a HybridWorld001Inches source is converted; every other source
                        // throws, exactly as in the HybridWorld001Inches case.
                        if (UnitOfMeasure.HybridWorld001Inches != region.UnitOfMeasure)
                        {
                            if (null == this.Convert(region, UnitOfMeasure.World001Inches))
                            {
                                throw new System.ArgumentNullException("in");
                            }
                            throw new System.NotSupportedException(
                              "Conversion from an absolute world measure to a cell and timing mark based unit of measure."
                              );
                        }
                        local = this.ConvertWorldToWorld(region, UnitOfMeasure.HybridWorld01MM);
                        break;
                    }
                case UnitOfMeasure.SheetPixels:
                    {
                        // Every source except buffer pixels is first turned into buffer pixels
                        // through ConvertOmrToBufferOrEnglish, so the last step is always buffer
                        // to sheet.
                        if (UnitOfMeasure.BufferPixels != region.UnitOfMeasure)
                        {
                            region = this.ConvertOmrToBufferOrEnglish(region, false);
                        }
                        local = this.ConvertBufferPixelsToSheetPixels(region);
                        break;
                    }
                case UnitOfMeasure.BufferPixels:
                    {
                        if (UnitOfMeasure.SheetPixels == region.UnitOfMeasure)
                        {
                            local = this.ConvertSheetPixelsToBufferPixels(region);
                        }
                        else if (region.UnitOfMeasure == UnitOfMeasure.World001Inches || region.UnitOfMeasure == UnitOfMeasure.World01MM)
                        {
                            local = this.ConvertWorldToBufferPixels(region);
                        }
                        else
                        {
                            local = this.ConvertOmrToBufferOrEnglish(region, false);
                        }
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("unitOfMeasure", unitOfMeasure, "Unknown value for unit of measure");
                    }
            }
            return local;
        }

        /// <summary>
        /// Full-page extent of one side in the requested unit. It returns Region.Empty when
        /// GetImageBuffer gives null, and ValidateRegion turns that into an InternalException. Grid
        /// units use the timing-mark grid; the buffer's _Front or _Back region is returned as-is
        /// for BufferPixels and passed through Convert for the world and sheet-pixel units.
        /// </summary>
        internal Region GetRegion(SideOfSheet side, UnitOfMeasure unitOfMeasure)
        {
            ImageBuffer image = this.GetImageBuffer();

            if (null == image)
            {
                return Renvivik.ScanTools.Prisma.ApplicationDefinition.Region.Empty;
            }
            switch (unitOfMeasure)
            {
                case UnitOfMeasure.Cell:
                case UnitOfMeasure.HybridWorld001Inches:
                case UnitOfMeasure.HybridWorld01MM:
                    return this.GetOmrRegion(side);
                case UnitOfMeasure.World001Inches:
                case UnitOfMeasure.World01MM:
                case UnitOfMeasure.SheetPixels:
                    {
                        Region value = (SideOfSheet.Front == side) ? image._Front : image._Back;
                        return this.Convert(value, unitOfMeasure);
                    }
                case UnitOfMeasure.BufferPixels:
                    {
                        Region localUOM = (SideOfSheet.Front == side) ? image._Front : image._Back;
                        return localUOM;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("unitOfMeasure", unitOfMeasure, "Unknown value for unit of measure");
                    }
            }
        }

        /// <summary>
        /// Same value as GetTimingMarkCount: the side's track count from the record, zero or less
        /// when the side has no timing track.
        /// </summary>
        internal int MaxTrack(SideOfSheet side)
        {
            int value;
            if (SideOfSheet.Front == side)
            {
                value = this.slk.timing_marks_front;
            }
            else
            {
                value = this.slk.timing_marks_back;
            }
            return value;
        }

        /// <summary>
        /// The side argument is unused: the cell count is derived from the cell spacing, which is
        /// the same for both sides.
        /// </summary>
        internal int MaxCell(SideOfSheet side)
        {
            int value = GenGetMaxCellCount(SlkGetCellSpacing());

            GC.KeepAlive(this);
            return value;
        }

        /// <summary>
        /// Builds the whole grid of each side that has tracks: the front from cell 1, track 1 to
        /// the maximum cell and front track count, and the back with both track numbers carrying
        /// bit 0x80. A side with zero tracks is skipped, and the error check runs only after both
        /// sides have been attempted.
        /// </summary>
        internal void BuildAllMarks(MarkStyle markStyle)
        {
            if (0 == (this.slk.digital_option))
            {
                throw new InvalidOperationException("This method is invalid for OMR scanners. Use Scanner.ImageCapable before calling this method.");
            }
            else if (MarkStyle.NotBuilt == markStyle)
            {
                throw new ArgumentException("Cannot be a not built!", "markStyle");
            }
            int result = 0;
            int timingTracksFront = this.slk.timing_marks_front;
            if (0 < timingTracksFront)
            {
                int frontMax = timingTracksFront;
                result = SlkBuildBubbles(1, 1, 1, 1, GenGetMaxCellCount(SlkGetCellSpacing()), frontMax, markStyle);

                GC.KeepAlive(this);
            }
            int timingTracksBack = this.slk.timing_marks_back;
            if (0 < timingTracksBack)
            {
                // Example: 5 back tracks gives an end track of 0x85, matching the start track
                // 0x81, which is track 1 with the back bit set.
                int backMax = timingTracksBack | 0x80;
                SlkBuildBubbles(1, 0x81, 1, 1, GenGetMaxCellCount(SlkGetCellSpacing()), backMax, markStyle);

                GC.KeepAlive(this);
            }
            if (0 != result)
            {
                throw new InternalException(System.String.Format("Slk::BuildAllMarks: SlkBuildBubbles returned error code {0}", result));
            }

        }

        /// <summary>
        /// The checks are repeated here so that an invalid call throws before ClearAllMarks runs
        /// and existing marks stay intact. With bFromScratch false, marks are built on top of
        /// whatever the maps already hold.
        /// </summary>
        internal void BuildAllMarks(bool bFromScratch, MarkStyle markStyle)
        {
            if (0 == (this.slk.digital_option))
            {
                throw new InvalidOperationException("This method is invalid for OMR scanners. Use Scanner.ImageCapable before calling this method.");
            }
            else if (MarkStyle.NotBuilt == markStyle)
            {
                throw new ArgumentException("Cannot be a not built!", "markStyle");
            }
            if (bFromScratch)
            {
                this.ClearAllMarks();
            }
            BuildAllMarks(markStyle);

        }

        /// <summary>
        /// Reads one cell from the native map for the side. The track must be 1 to the side's track
        /// count and the cell 1 to SlkGetMaxCells(); a side with no timing track throws
        /// InvalidOperationException first.
        /// </summary>
        internal Mark GetMark(SideOfSheet sos, int Track, int Cell)
        {
            int bTrack;
            if (SideOfSheet.Front == sos)
            {
                bTrack = this.slk.timing_marks_front;
            }
            else
            {
                bTrack = this.slk.timing_marks_back;
            }
            if (bTrack < 1)
            {
                throw new System.InvalidOperationException(
                  System.String.Format("There is no timing track for this side of the sheet: {0}.", sos)
                  );
            }
            int max_cells = SlkGetMaxCells();
            if (Track < 1 || Track > bTrack)
            {
                throw new System.ArgumentOutOfRangeException(
                  System.String.Format("Track must be range [1-{0}]", bTrack)
                  );
            }
            else if (Cell < 1 || Cell > max_cells)
            {
                throw new System.ArgumentOutOfRangeException(
                  System.String.Format("Cell must be range [1-{0}]", max_cells)
                  );
            }

            // Row-major index with one row per track. Example: an OMR length of 48 with Track 3,
            // Cell 5 gives 4 + 2 * 48 = 100.
            int bubble_index = (Cell - 1) + (Track - 1) * SlkGetOMRLength();
            GC.KeepAlive(this);

            sbyte result;
            if (SideOfSheet.Front == sos)
            {
                result = this.slk.front_image_map[bubble_index];
            }
            else
            {
                result = this.slk.back_image_map[bubble_index];
            }
            // The signed byte is reinterpreted without sign extension, so -1 in the map reaches
            // Mark as 255.
            Mark mark = new Mark((byte)result);

            return mark;
        }

        /// <summary>
        /// Chooses the margin check for one side; all other sides go to the back check.
        /// </summary>
        private bool PageMarginsValid(SideOfSheet side)
        {
            if (side == SideOfSheet.Front)
            {
                return PageMarginsValidFront();
            }
            else
            {
                return PageMarginsValidBack();
            }
        }

        /// <summary>
        /// Both checks must pass, and the margin check runs first, so DigitizedFront is not called
        /// when the margins are invalid.
        /// </summary>
        private bool HasFrontImage()
        {
            if (!PageMarginsValidFront())
            {
                return false;
            }
            return DigitizedFront();
        }

        /// <summary>
        /// Unlike the front, the back must first be enabled. The three checks run in order and stop
        /// at the first failure.
        /// </summary>
        private bool HasBackImage()
        {
            if (!BackImageIsEnabled())
            {
                return false;
            }
            if (!PageMarginsValidBack())
            {
                return false;
            }
            return DigitizedBack();
        }


        /// <summary>
        /// With disposing false nothing is done; the teardown runs only on the explicit Dispose
        /// path.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroySlkImpl();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            // Tells the runtime not to run a finalizer for this instance, since Dispose(true) has
            // already done the teardown.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
