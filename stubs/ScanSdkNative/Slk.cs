// Stand-in for the SLK scanner driver (the native library behind the OMR/image scanners) that
// ScanTools.Prisma.Runtime.Net (008) calls through ImageSource. It keeps the driver record that 008
// reads byte for byte (its layout is ImageSource's SlkRecord), the tuning parameters, and the images of
// the sheet in the transport, and it reads the bubbles from those pixels. The sheet images come from
// whoever feeds the driver (LoadSheet); DrawSide draws one side of a form: a timing track on the left
// and one bubble per track and cell. Only the members that 008 calls.
using System;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.SLK
{
    public enum Tune
    {
        EarlyFeedDisable,
        TimingKeepTrackRegister,
        MaxSkewGuideEdge,
        MaxSkewLeadingEdge,
        MaxSkewTrailingEdge,
        MaxEdgeThreshold,
        MarkThreshold,
        TMSkewTolerance
    }

    public enum Metric
    {
        VerticalDpi
    }

    public enum TimingMarkSearch
    {
        LeftToRight,
        RightToLeft
    }

    /// <summary>Numbered as ClippingLightSource, which 008 casts them to.</summary>
    public enum LightSource
    {
        Color = 1,
        Bitone = 2,
        Gray = 3,
        Infrared = 4,
        Red = 5,
        Green = 6,
        Blue = 7,
        Ultraviolet = 8
    }

    public enum Camera
    {
        Front,
        Back
    }

    public static class Results
    {
        public enum SetThickness
        {
            Success,
            NotMeasured
        }
    }

    public enum Spectra
    {
        NoFullSpectraCorrection
    }

    public enum Spacing
    {
        Normal,
        Extended
    }

    public static unsafe class Driver
    {
        // Offsets in the driver record (see ImageSource.SlkRecord).
        private const int DigitalOption = 18, ErrorCode = 40, TimingMarksFront = 120, TimingMarksBack = 124;
        private const int FrontMap = 132, BackMap = 10132, PrintSlip = 20928, RecordSize = 20936;
        private const int PrintStringOffset = 2562;

        public const int Cells = 48;
        public const double Dpi = 100.0;
        /// <summary>Tracks and cells are 1/6 inch apart; cell 1 starts a quarter inch in, after the timing track.</summary>
        public const double Pitch = Dpi / 6;
        public const int FirstCellX = 25, FirstTrackY = 25, SheetWidth = 850;

        public static readonly void* Record;
        public static readonly CSlkFeatures* Features;
        private static readonly int[] _Tune = new int[Enum.GetValues(typeof(Tune)).Length];
        private static CCaldeviaImage*[] _Images = new CCaldeviaImage*[4];
        private static int _ThicknessMils;
        private static string _Status = "No scanner";

        static Driver()
        {
            Record = (void*)Marshal.AllocHGlobal(RecordSize);
            for (int i = 0; i < RecordSize; i++)
                ((byte*)Record)[i] = 0;
            sbyte* slip = (sbyte*)Marshal.AllocHGlobal(PrintStringOffset + 256);
            for (int i = 0; i < PrintStringOffset + 256; i++)
                slip[i] = 0;
            *(sbyte**)((byte*)Record + PrintSlip) = slip;
            Features = (CSlkFeatures*)Marshal.AllocHGlobal(sizeof(CSlkFeatures));
            *Features = default(CSlkFeatures);
            _Tune[(int)Tune.MaxEdgeThreshold] = 90;
        }

        /// <summary>The image of a side: the gray one, or the alternate (colour) stream's; null when not captured.</summary>
        public static CCaldeviaImage* Image(Camera camera, bool alternateStream)
        {
            return _Images[(int)camera + (alternateStream ? 2 : 0)];
        }

        /// <summary>The pixels of a bubble (cell and track from 1).</summary>
        public static CRect CellRect(int track, int cell)
        {
            int x = FirstCellX + (int)((cell - 1) * Pitch), y = FirstTrackY + (int)((track - 1) * Pitch);
            return new CRect { left = x + 3, top = y + 5, right = x + (int)Pitch - 3, bottom = y + (int)Pitch - 5 };
        }

        /// <summary>The pixels of a timing mark.</summary>
        public static CRect TimingMarkRect(int track)
        {
            int y = FirstTrackY + (int)((track - 1) * Pitch);
            return new CRect { left = 5, top = y + 5, right = 20, bottom = y + (int)Pitch - 5 };
        }

        /// <summary>Draws one side of a form: white paper, the timing track and each bubble at the gray that its
        /// read level (0 blank - 15 black) gives.</summary>
        public static CCaldeviaImage* DrawSide(int tracks, Func<int, int, int> level)
        {
            CCaldeviaImage* image = CCaldeviaImage.Create(SheetWidth, FirstTrackY * 2 + (int)(tracks * Pitch), 8, Dpi, Dpi, LightSource.Gray);
            for (int track = 1; track <= tracks; track++)
            {
                Fill(image, TimingMarkRect(track), 0);
                for (int cell = 1; cell <= Cells; cell++)
                    Fill(image, CellRect(track, cell), (byte)(255 - 17 * Math.Max(0, Math.Min(15, level(track, cell)))));
            }
            return image;
        }

        private static void Fill(CCaldeviaImage* image, CRect rect, byte gray)
        {
            for (int y = rect.top; y < rect.bottom && y < image->Height; y++)
                for (int x = rect.left; x < rect.right && x < image->Width; x++)
                    image->Pixels[y * image->Stride + x] = gray;
        }

        /// <summary>Puts a sheet in the transport: the images of both sides (any may be null), the timing marks
        /// found on each, the print string and the thickness. The previous sheet's images are freed.</summary>
        public static void LoadSheet(CCaldeviaImage* front, CCaldeviaImage* back, CCaldeviaImage* frontColor, CCaldeviaImage* backColor, string printString, int thicknessMils)
        {
            for (int i = 0; i < _Images.Length; i++)
                CCaldeviaImage.Destroy(_Images[i]);
            _Images = new[] { front, back, frontColor, backColor };
            byte* record = (byte*)Record;
            record[DigitalOption] = (byte)(front != null ? 1 : 0);
            *(int*)(record + ErrorCode) = 0;
            *(int*)(record + TimingMarksFront) = CountTimingMarks(front);
            *(int*)(record + TimingMarksBack) = CountTimingMarks(back);
            Features->Mustang = frontColor != null ? 1 : 0;
            SlkClearMarks();
            sbyte* slip = *(sbyte**)(record + PrintSlip) + PrintStringOffset;
            string text = printString ?? string.Empty;
            for (int i = 0; i < 255; i++)
                slip[i] = i < text.Length ? (sbyte)text[i] : (sbyte)0;
            _ThicknessMils = thicknessMils;
            _Status = "Ready";
        }

        /// <summary>Counts the dark marks down the timing track column of an image.</summary>
        private static int CountTimingMarks(CCaldeviaImage* image)
        {
            if (image == null)
                return 0;
            int count = 0;
            bool inMark = false;
            for (int y = 0; y < image->Height; y++)
            {
                bool dark = image->Gray(12, y) < 128;
                if (dark && !inMark)
                    count++;
                inMark = dark;
            }
            return count;
        }

        /// <summary>The read level (0-15) of the pixels in a rectangle: how dark they are on average.</summary>
        public static int ReadLevel(CCaldeviaImage* image, CRect rect)
        {
            long sum = 0, n = 0;
            for (int y = Math.Max(0, rect.top); y < rect.bottom && y < image->Height; y++)
                for (int x = Math.Max(0, rect.left); x < rect.right && x < image->Width; x++, n++)
                    sum += 255 - image->Gray(x, y);
            return n == 0 ? 0 : (int)((sum / n + 8) / 17);
        }

        public static void SlkClearMarks()
        {
            for (int i = 0; i < 10000; i++)
            {
                ((sbyte*)Record + FrontMap)[i] = unchecked((sbyte)205);
                ((sbyte*)Record + BackMap)[i] = unchecked((sbyte)205);
            }
        }

        /// <summary>Reads the bubbles from startCell/startTrack to endCell/endTrack (back tracks carry 0x80) into the
        /// record's mark maps; a mark darker than the mark threshold (0-15 scale) reads at its level, lighter ones 0.</summary>
        public static int SlkBuildBubbles(int startCell, int startTrack, int cellStep, int trackStep, int endCell, int endTrack, int markStyle)
        {
            Camera camera = (startTrack & 0x80) != 0 ? Camera.Back : Camera.Front;
            CCaldeviaImage* image = Image(camera, false);
            if (image == null)
                return 1;
            sbyte* map = (sbyte*)Record + (camera == Camera.Front ? FrontMap : BackMap);
            int threshold = _Tune[(int)Tune.MarkThreshold] * 15 / 130;
            for (int track = startTrack & 0x7F; track <= (endTrack & 0x7F); track += Math.Max(1, trackStep))
                for (int cell = startCell; cell <= endCell; cell += Math.Max(1, cellStep))
                {
                    int level = ReadLevel(image, CellRect(track, cell));
                    map[(cell - 1) + (track - 1) * SlkGetOMRLength()] = (sbyte)(level < threshold ? 0 : level);
                }
            return 0;
        }

        /// <summary>Sets a tuning parameter; 1 when the value is out of the parameter's range.</summary>
        public static int SlkSetTuneParams(Tune tune, int value)
        {
            switch (tune)
            {
                case Tune.MaxSkewGuideEdge:
                case Tune.MaxSkewLeadingEdge:
                case Tune.MaxSkewTrailingEdge:
                    if (value < -100 || value > 100) return 1;
                    break;
                case Tune.MaxEdgeThreshold:
                    if (value < 0 || value > 150) return 1;
                    break;
                case Tune.MarkThreshold:
                    if (value < 0 || value > 130) return 1;
                    break;
                case Tune.TMSkewTolerance:
                    if (value < 0 || value > 34) return 1;
                    break;
            }
            _Tune[(int)tune] = value;
            return 0;
        }

        public static int SlkGetTuneParams(Tune tune)
        {
            return _Tune[(int)tune];
        }

        public static int SlkAdaptiveSetFlags(byte flags)
        {
            return 0;
        }

        public static Results.SetThickness SlkGetThicknessMeasure(out int mils, out int scannerCounts, out int maxAllowedScannerCounts)
        {
            mils = _ThicknessMils;
            scannerCounts = _ThicknessMils * 10;
            maxAllowedScannerCounts = 200;
            return _ThicknessMils > 0 ? Results.SetThickness.Success : Results.SetThickness.NotMeasured;
        }

        /// <summary>The timing track is on the left of both sides.</summary>
        public static TimingMarkSearch SlkGetTMSearchDirection(Camera camera)
        {
            return TimingMarkSearch.LeftToRight;
        }

        public static Spacing SlkGetCellSpacing()
        {
            return Spacing.Normal;
        }

        public static int GenGetMaxCellCount(Spacing spacing)
        {
            return spacing == Spacing.Normal ? Cells : Cells * 5 / 6;
        }

        public static int SlkGetMaxCells()
        {
            return Cells;
        }

        public static int SlkGetOMRLength()
        {
            return Cells;
        }

        public static double SlkGetRealDpiX(Camera camera)
        {
            return Dpi;
        }

        public static double SlkGetScannerMetrics(Metric metric)
        {
            return Dpi;
        }

        /// <summary>Distances of the form geometry, in 1/1000 inch (_in) or 1/100 mm (_mm).</summary>
        public static int GenGetAppMetric(AppMetricIds_et id)
        {
            switch (id)
            {
                case AppMetricIds_et.Min_Tmark2Tmark_in:
                case AppMetricIds_et.Min_Track2Track_in:
                    return 166;
                case AppMetricIds_et.Min_Tmark2Tmark_mm:
                case AppMetricIds_et.Min_Track2Track_mm:
                    return 423;
                case AppMetricIds_et.Max_Tmark2EOF_v6_in:
                    return 500;
                default:
                    return 1270;
            }
        }

        /// <summary>True (1) when the scanner delivers an alternate (colour) stream.</summary>
        public static int IsMustang(CSlkFeatures* features)
        {
            return features == null ? 0 : features->Mustang;
        }

        public static string SlkGetStatus()
        {
            return _Status;
        }
    }
}

/// <summary>The features of the scanner the driver talks to.</summary>
public struct CSlkFeatures
{
    public int Mustang;
}

public enum AppMetricIds_et
{
    Min_Tmark2Tmark_in,
    Min_Track2Track_in,
    Min_Tmark2Tmark_mm,
    Min_Track2Track_mm,
    Max_Tmark2EOF_v6_in,
    Max_Tmark2EOF_v6_mm
}
