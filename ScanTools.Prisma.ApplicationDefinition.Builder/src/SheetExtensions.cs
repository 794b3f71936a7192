/*
 * Builds the grids of a scanned sheet: graybox, mark-response (OMR), barcode, hardware-barcode and
 * character-recognition grids. Most builders first resolve a Clip through an MkClip overload,
 * which names it from the field and the sheet's grid count and falls back to the evaluation
 * region. They then create the grid through a sheet factory method and copy the clip's name,
 * region and rotation and the caller's options onto it. Grids are placed either by setting
 * GridNumber or by passing gridNumber - 1 to AddGrid. Validate checks positions and regions
 * against the chosen side's timing marks and cell columns or the paper size. The CreateOMRRegion
 * overloads turn two, three or five mark locations into a MarkResponseRegion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition // its Sheet, Field and Region are the model's, its Clip the Builder's
{
    using Clip = Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder.Clip;
    using AdvancedCharacterRecognition = Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder.AdvancedCharacterRecognition;
    internal static class SheetExtensions
    {
#pragma warning disable 169, 414

        // sheet dimensions
        const int am_gbx_min_x_inch = 0;
        const int am_gbx_min_y_inch = 0;
        const int am_gbx_max_x_inch = 8650;
        const int am_gbx_max_y_inch = 14000;

        // min 50 between gbx dimensions
        const int am_gbx_min_width_inch = 50;
        /// <summary>
        /// Validate(Region) rejects a region measured in thousandths of an inch whose Width is
        /// below 50 or whose Height is below 65.
        /// </summary>
        const int am_gbx_min_height_inch = 65;

        // Max HBA
        const int am_gbx_max_hybrid_adj_inch = 1000;

        // sheet dimensions
        const int am_gbx_min_x_mm = 0;
        const int am_gbx_min_y_mm = 0;
        const int am_gbx_max_x_mm = 21970;
        const int am_gbx_max_y_mm = 35560;

        /// <summary>
        /// Validate(Region) rejects a region measured in hundredths of a millimeter whose Width is
        /// below 120 or whose Height is below 155.
        /// </summary>
        const int am_gbx_min_width_mm = 120;
        const int am_gbx_min_height_mm = 155;

        // Max HBA
        const int am_gbx_max_hybrid_adj_mm = 2540;


#pragma warning restore 169, 414

        /// <summary>
        /// Names a new grid after the field and the number of grids the sheet already holds for
        /// that field. It adds a sheet suffix when that name is already taken anywhere in the
        /// document.
        /// </summary>
        private static String MkClipName(Field field, Sheet sheet)
        {
            // Example: field "Score" with one existing grid on this sheet gives "Score - Grid 2".
            string name = String.Format("{0} - Grid {1}", field.Name, sheet.get_Grids(field).Count + 1);

            // Counts grids with this exact name across every sheet of the document, not just this
            // one, so a name reused on another sheet also triggers the suffix.
            if (sheet.Document.Sheets.SelectMany(s => s.Grids, (s, g) => new { s, g }).Where(a => a.g.Name == name).Sum(a => 1) > 0)
            {
                // The sheet number is the 1-based position in Document.Sheets. For example, "Score
                // - Grid 2" on the third sheet becomes "Score - Grid 2 Sheet 3".
                name = string.Format("{0} Sheet {1}", name, 1 + sheet.Document.Sheets.IndexOf(sheet));
            }

            return name;
        }
        /// <summary>
        /// Makes a clip with a generated name, an empty region and no rotation.
        /// NewHardwareBarcodeGrid uses it when the caller passes no clip.
        /// </summary>
        private static Clip MkClip(Field field, Sheet sheet)
        {
            return new Clip(MkClipName(field, sheet), Region.Empty, ClipRotation.None);
        }
        /// <summary>
        /// Resolves the clip for a single mark-response region. A null clip becomes a new clip with
        /// a generated name covering evalRegion. A named clip with an empty region keeps its name
        /// and rotation but takes evalRegion. Any other clip is returned as given, including an
        /// unnamed clip with an empty region.
        /// </summary>
        private static Clip MkClip(Field field, Sheet sheet, MarkResponseRegion evalRegion, Clip clip)
        {

            if (clip == null)
                clip = new Clip(MkClipName(field, sheet), evalRegion);
            else if (clip.Region.IsEmpty() && !String.IsNullOrWhiteSpace(clip.Name))
                clip = new Clip(clip.Name, evalRegion, clip.Rotation);

            return clip;
        }

        /// <summary>
        /// Same three-way rule as the single-region overload, but the fallback clip covers the
        /// whole list of evaluation regions. The NewLinkedGrid overloads use it.
        /// </summary>
        private static Clip MkClip(Field field, Sheet sheet, IList<MarkResponseRegion> evalRegions, Clip clip)
        {

            if (clip == null)
                clip = new Clip(MkClipName(field, sheet), evalRegions);
            else if (clip.Region.IsEmpty() && !String.IsNullOrWhiteSpace(clip.Name))
                clip = new Clip(clip.Name, evalRegions, clip.Rotation);

            return clip;
        }

        /// <summary>
        /// Unlike the mark-response overloads, this one validates the geometry before resolving the
        /// clip. It uses the same null, empty-region and as-given rules.
        /// </summary>
        private static Clip MkClip(Field field, Sheet sheet, Region evalRegion, Clip clip)
        {
            // Throws before any clip or grid exists. The error names parameters such as
            // "evalRegion.Start" or "evalRegion.End".
            sheet.Validate(evalRegion, "evalRegion");
            var clipRegion = clip == null ? null : clip.Region;
            // An empty clip region is not validated, because when the clip is named the region is
            // replaced by evalRegion below.
            if (clipRegion != null && !clipRegion.IsEmpty())
                sheet.Validate(clipRegion, "clip.Region");
            if (clip == null)
                clip = new Clip(MkClipName(field, sheet), evalRegion);
            else if (clip.Region.IsEmpty() && !String.IsNullOrWhiteSpace(clip.Name))
                clip = new Clip(clip.Name, evalRegion, clip.Rotation);

            return clip;
        }


        /// <summary>
        /// Checks one corner position against the chosen side of the sheet, according to its unit
        /// of measure. It throws ArgumentException or ArgumentOutOfRangeException with the caller's
        /// name so the message points at the right argument.
        /// </summary>
        internal static void Validate(this Sheet sheet, SideOfSheet sideOfSheet, Position value, string name)
        {
            // Any value other than Front selects the back side.
            var side = (sideOfSheet == SideOfSheet.Front) ? sheet.Front : sheet.Back;

            // Units that have no case below pass without any check.
            switch (value.UnitOfMeasure)
            {
                // Pixel units are rejected outright, whatever the coordinates are.
                case UnitOfMeasure.SheetPixels:
                case UnitOfMeasure.BufferPixels:
                    throw new ArgumentException("UnitOfMeasure member cannot be sheet or buffer pixels.", name);

                // Calibrated cell lines need at least one timing mark on the side. Y is then
                // compared with TimingMarkCount and X with CellColumnCount. For example, with 40
                // timing marks Y = 41 throws and Y = 40 passes.
                case UnitOfMeasure.CalibratedCellLine:
                    if (side.TimingMarkCount < 1)
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            String.Format("No timing marks defined on the {0} side of the sheet. Did you intend to define the grid on the other side?",
                            side.SideOfSheet));
                    if (value.Y > side.TimingMarkCount)
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            string.Format("{0}.Y must be between {1} and {2}.",
                            name,
                            1,
                            side.TimingMarkCount));
                    if (value.X > side.CellColumnCount)
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            string.Format("{0}.X must be between {1} and {2}.",
                            name,
                            1,
                            side.CellColumnCount));
                    break;

                // Applies the same timing-mark and upper-limit checks as calibrated cell lines.
                case UnitOfMeasure.CalibratedCellColumn:
                    if (side.TimingMarkCount < 1)
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            String.Format("No timing marks defined on the {0} side of the sheet. Did you intend to define the grid on the other side?",
                            side.SideOfSheet));
                    if (value.Y > side.TimingMarkCount)
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            string.Format("{0}.Y must be between {1} and {2}.",
                            name,
                            1,
                            side.TimingMarkCount));
                    if (value.X > side.CellColumnCount)
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            string.Format("{0}.X must be between {1} and {2}.",
                            name,
                            1,
                            side.CellColumnCount));
                    break;
                // Plain cell coordinates are 1-based and inclusive on both ends. With 40 timing
                // marks, Y = 0 and Y = 41 both throw, while Y = 1 and Y = 40 pass; X is checked
                // the same way against CellColumnCount.
                case UnitOfMeasure.CellLine:
                    if (side.TimingMarkCount < 1)
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            String.Format("No timing marks defined on the {0} side of the sheet. Did you intend to define the grid on the other side?",
                            side.SideOfSheet));
                    if (value.Y < 1 || value.Y > side.TimingMarkCount)
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            string.Format("{0}.Y must be between {1} and {2}.",
                            name,
                            1,
                            side.TimingMarkCount));

                    if (value.X < 1 || value.X > side.CellColumnCount)
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            string.Format("{0}.X must be between {1} and {2}.",
                            name,
                            1,
                            side.CellColumnCount));
                    break;
                // Compares directly with PaperHeight and PaperWidth, which the code treats as
                // thousandths of an inch. A coordinate equal to the paper size is accepted.
                case UnitOfMeasure.ThousandthsOfAnInch:
                    if (value.Y > sheet.PaperHeight)
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            String.Format("{0}.Y must be between {1} and {2}.",
                            name,
                            0,
                            sheet.PaperHeight));
                    if (value.X > sheet.PaperWidth)
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            String.Format("{0}.X must be between {1} and {2}.",
                            name,
                            0,
                            sheet.PaperWidth));
                    break;
                // Converts the paper size with Pt01MM first, so the limit here is in hundredths of
                // a millimeter.
                case UnitOfMeasure.OnHundredthsOfAMillimeter:
                    if (value.Y > Pt01MM(sheet.PaperHeight))
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            String.Format("{0}.Y must be between {1} and {2}.",
                            name,
                            0,
                            Pt01MM(sheet.PaperHeight)));
                    if (value.X > Pt01MM(sheet.PaperWidth))
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            String.Format("{0}.X must be between {1} and {2}.",
                            name,
                            0,
                            Pt01MM(sheet.PaperWidth)));
                    break;
            }
        }

        /// <summary>
        /// Converts thousandths of an inch to hundredths of a millimeter. Dividing by 1000 and
        /// multiplying by 2.54 gives centimeters, and 10 * 100 scales that to hundredths of a
        /// millimeter. Example: 8500 gives 21.59 cm and then 21590. The int cast truncates any
        /// fraction.
        /// </summary>
        private static int Pt01MM(int thousandsOfAnInch)
        {
            double inches = ((double)thousandsOfAnInch) / 1000 * 2.54;
            return (int)(10 * inches * 100);
        }

        /// <summary>
        /// Validates a region's start and end positions on the region's own side, then enforces the
        /// minimum width and height for its unit. Only the lower size limits are tested here.
        /// </summary>
        internal static void Validate(this Sheet sheet, Region value, string name)
        {
            // Suffixes such as ".Start" and ".End" make the exception name the exact corner, for
            // example "clip.Region.End".
            sheet.Validate(value.Side, value.Start, name + ".Start");
            sheet.Validate(value.Side, value.End, name + ".End");

            // Regions in units other than thousandths of an inch or hundredths of a millimeter get
            // no size check, only the corner checks above.
            switch (value.UnitOfMeasure)
            {
                case UnitOfMeasure.ThousandthsOfAnInch:
                    if (value.Width < am_gbx_min_width_inch)
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            string.Format("{0}.Width must be between {1} and {2}.",
                            name,
                            am_gbx_min_width_inch,
                            sheet.PaperWidth));

                    if (value.Height < am_gbx_min_height_inch)
                        throw new ArgumentOutOfRangeException(name,
                                        value,
                                        string.Format("{0}.Height must be between {1} and {2}.",
                                        name,
                                        am_gbx_min_height_inch,
                                        sheet.PaperHeight));

                    break;

                case UnitOfMeasure.OnHundredthsOfAMillimeter:
                    if (value.Width < am_gbx_min_width_mm)
                        throw new ArgumentOutOfRangeException(name,
                            value,
                            String.Format("{0}.Width must be between {1} and {2}.",
                            name,
                            am_gbx_min_width_mm,
                            Pt01MM(sheet.PaperWidth)));

                    if (value.Height < am_gbx_min_height_mm)
                        throw new ArgumentOutOfRangeException(name,
                                        value,
                                        string.Format("{0}.Height must be between {1} and {2}.",
                                        name,
                                        am_gbx_min_height_mm,
                                        Pt01MM(sheet.PaperHeight)));

                    break;
            }
        }

        /// <summary>
        /// Creates a graybox grid. The evaluation region is validated through MkClip; the clip
        /// supplies the grid name, clip region and rotation; cutoff defaults to 5 and conditional
        /// clipping is off by default.
        /// </summary>
        internal static void Graybox(this Sheet sheet,
                    Field field,
                    Region evalRegion,
                    int length,
                    Clip clip = null,
                    int cutoff = 5,
                    bool enableConditionalClipping = false,
                    int gridNumber = 0)
        {

            // Must run first: it may throw on an invalid region, and the grid name below comes
            // from the resolved clip.
            clip = MkClip(field, sheet, evalRegion, clip);

            var grid = sheet.NewGrayboxGrid(clip.Name, field, length);
            grid.EvaluationRegion = evalRegion;
            grid.CutoffValue = cutoff;
            grid.EnableConditionalClipping = enableConditionalClipping;
            grid.ClipRegion = clip.Region;
            grid.ClipRotation = clip.Rotation;

            // This grid is placed by setting GridNumber, not by calling AddGrid with gridNumber -
            // 1 as the barcode, recognition and linked builders do.
            grid.GridNumber = gridNumber;

        }

        [ExcludeFromCodeCoverage]
        private static void Validate(this Sheet sheet, MarkLocation value, string name)
        {
            switch (value.SideOfSheet)
            {
                case SideOfSheet.Front:
                    var front = sheet.Front;
                    break;
                default:
                    var back = sheet.Back;
                    break;
            }
        }

        /// <summary>
        /// Maps the two flags to a response style. Mark-all plus left-justify gives
        /// LeftJustifiedMarkAll, mark-all alone gives MarkAll, and without mark-all the result is
        /// Conventional whatever leftJustify is.
        /// </summary>
        internal static MarkResponseStyle ResponseStyle(bool markAllThatApply, bool leftJustify)
        {
            if (markAllThatApply && leftJustify)
                return MarkResponseStyle.LeftJustifiedMarkAll;
            if (markAllThatApply)
                return MarkResponseStyle.MarkAll;
            return MarkResponseStyle.Conventional;
        }

        /// <summary>
        /// Builds a rectangular OMR region from two corner locations. By default the orientation is
        /// column-first and both spacings are 1.
        /// </summary>
        internal static MarkResponseRegion CreateOMRRegion(this Sheet sheet,
            MarkLocation start,
            MarkLocation end,
            MarkResponseElementOrientation orientation = MarkResponseElementOrientation.ColumnFirst,
            int choiceSpacing = 1,
            int elementSpacing = 1)
        {
            sheet.Validate(start, "start");
            sheet.Validate(end, "end");

            return sheet.CreateEvaluationRegion(start, end, orientation, choiceSpacing, elementSpacing);
        }


        /// <summary>
        /// Creates a mark-response grid read through the AlphabeticNoSpace table. The numeric,
        /// alphanumeric and one- and two-digit builders below follow the same steps and differ only
        /// in the table.
        /// </summary>
        internal static MarkResponseGrid NewAlphabeticNoSpaceResponse(this Sheet sheet,
            Field field,
            MarkResponseRegion evalRegion,
            bool markAllThatApply = false,
            bool leftJustify = true,
            Clip clip = null,
            MarkStyle markStyle = MarkStyle.Vertical,
            int thresholdOffset = 0,
            int gridNumber = 0)
        {
            // The clip is resolved before the factory call because its name and region are passed
            // in. A null clip falls back to evalRegion.
            clip = MkClip(field, sheet, evalRegion, clip);
            var response = sheet.NewMarkResponseGrid(clip.Name, field, evalRegion, clip.Region, TranslateTable.AlphabeticNoSpace, ResponseStyle(markAllThatApply, leftJustify));
            response.ClipRotation = clip.Rotation;
            response.MarkStyle = markStyle;
            response.OmrThresholdOffset = thresholdOffset;
            // Assigned after the factory call, so the grid's position comes from this property
            // rather than an AddGrid index.
            response.GridNumber = gridNumber;

            return response;
        }

        /// <summary>
        /// Same steps as the alphabetic builder, using the Alphanumeric table.
        /// </summary>
        internal static MarkResponseGrid NewAlphaNumericResponse(this Sheet sheet,
            Field field,
            MarkResponseRegion evalRegion,
            bool markAllThatApply = false,
            bool leftJustify = true,
            Clip clip = null,
            MarkStyle markStyle = MarkStyle.Vertical,
            int thresholdOffset = 0,
            int gridNumber = 0)
        {

            clip = MkClip(field, sheet, evalRegion, clip);
            var response = sheet.NewMarkResponseGrid(clip.Name, field, evalRegion, clip.Region, TranslateTable.Alphanumeric, ResponseStyle(markAllThatApply, leftJustify));
            response.ClipRotation = clip.Rotation;
            response.MarkStyle = markStyle;
            response.OmrThresholdOffset = thresholdOffset;
            response.GridNumber = gridNumber;

            return response;
        }


        /// <summary>
        /// Same steps, using the Numeric table.
        /// </summary>
        internal static MarkResponseGrid NewNumericResponse(this Sheet sheet,
                Field field,
                MarkResponseRegion evalRegion,
                bool markAllThatApply = false,
                bool leftJustify = true,
                Clip clip = null,
                MarkStyle markStyle = MarkStyle.Vertical,
                int thresholdOffset = 0,
                int gridNumber = 0)
        {
            clip = MkClip(field, sheet, evalRegion, clip);

            var response = sheet.NewMarkResponseGrid(clip.Name, field, evalRegion, clip.Region, TranslateTable.Numeric, ResponseStyle(markAllThatApply, leftJustify));
            response.ClipRotation = clip.Rotation;
            response.MarkStyle = markStyle;
            response.OmrThresholdOffset = thresholdOffset;
            response.GridNumber = gridNumber;

            return response;
        }

        /// <summary>
        /// Same steps, using the TwoDigitResponse table.
        /// </summary>
        internal static MarkResponseGrid NewTwoDigitResponse(this Sheet sheet,
                    Field field,
                    MarkResponseRegion evalRegion,
                    bool markAllThatApply = false,
                    bool leftJustify = true,
                    Clip clip = null,
                    MarkStyle markStyle = MarkStyle.Vertical,
                    int thresholdOffset = 0,
                    int gridNumber = 0)
        {
            clip = MkClip(field, sheet, evalRegion, clip);

            var response = sheet.NewMarkResponseGrid(clip.Name, field, evalRegion, clip.Region, TranslateTable.TwoDigitResponse, ResponseStyle(markAllThatApply, leftJustify));
            response.ClipRotation = clip.Rotation;
            response.MarkStyle = markStyle;
            response.OmrThresholdOffset = thresholdOffset;
            response.GridNumber = gridNumber;

            return response;
        }

        /// <summary>
        /// Same steps, using the OneDigitResponse table.
        /// </summary>
        internal static MarkResponseGrid NewOneDigitResponse(this Sheet sheet,
                Field field,
                MarkResponseRegion evalRegion,
                bool markAllThatApply = false,
                bool leftJustify = true,
                Clip clip = null,
                MarkStyle markStyle = MarkStyle.Vertical,
                int thresholdOffset = 0,
                int gridNumber = 0)
        {
            clip = MkClip(field, sheet, evalRegion, clip);

            var response = sheet.NewMarkResponseGrid(clip.Name, field, evalRegion, clip.Region, TranslateTable.OneDigitResponse, ResponseStyle(markAllThatApply, leftJustify));
            response.ClipRotation = clip.Rotation;
            response.MarkStyle = markStyle;
            response.OmrThresholdOffset = thresholdOffset;
            response.GridNumber = gridNumber;

            return response;
        }

        /// <summary>
        /// Creates a summation-checking grid with the given table. Sums are limited to minSum
        /// through maxSum, and the defaults of 0 and 0 are accepted.
        /// </summary>
        internal static MarkResponseGrid NewSummationGrid(this Sheet sheet,
                TranslateTable translateTable,
                Field field,
                MarkResponseRegion evalRegion,
                int minSum = 0,
                int maxSum = 0,
                Clip clip = null,
                MarkStyle markStyle = MarkStyle.Vertical,
                int thresholdOffset = 0,
                int gridNumber = 0)
        {
            // Resolved before the range checks, so a clip is built even when the sums are then
            // rejected.
            clip = MkClip(field, sheet, evalRegion, clip);

            // The rule is 0 <= minSum <= maxSum. For example, minSum 3 with maxSum 2 fails on
            // minSum, and maxSum -1 fails before minSum is examined.
            if (maxSum < 0)
                throw new ArgumentOutOfRangeException("maxSum", maxSum, "Cannot be negative.");
            if (minSum < 0 || minSum > maxSum)
                throw new ArgumentOutOfRangeException("minSum", minSum, string.Format("Must be between 0 and {0} ({1})", "maxSum", maxSum));

            // This grid is built with the given table and SummationChecking style.
            var grid = sheet.NewMarkResponseGrid(clip.Name, field, evalRegion, clip.Region, translateTable, MarkResponseStyle.SummationChecking, minSum, maxSum);
            grid.ClipRotation = clip.Rotation;
            grid.MarkStyle = markStyle;
            grid.OmrThresholdOffset = thresholdOffset;
            grid.GridNumber = gridNumber;

            return grid;
        }

        /// <summary>
        /// General form of the response builders above: the caller supplies the translate table,
        /// and the style comes from ResponseStyle.
        /// </summary>
        internal static MarkResponseGrid NewMarkResponseGrid(this Sheet sheet,
                    Field field,
                    MarkResponseRegion evalRegion,
                    TranslateTable translateTable,
                    bool markAllThatApply = false,
                    bool leftJustify = true,
                    Clip clip = null,
                    MarkStyle markStyle = MarkStyle.Vertical,
                    int thresholdOffset = 0,
                    int gridNumber = 0)
        {
            clip = MkClip(field, sheet, evalRegion, clip);
            var response = sheet.NewMarkResponseGrid(clip.Name, field, evalRegion, clip.Region, translateTable, ResponseStyle(markAllThatApply, leftJustify));
            response.ClipRotation = clip.Rotation;
            response.MarkStyle = markStyle;
            response.OmrThresholdOffset = thresholdOffset;
            response.GridNumber = gridNumber;

            return response;
        }

        /// <summary>
        /// Creates a barcode grid. The evaluation region and any clip region are validated through
        /// the Region overload of MkClip; the grid gets the allowed skew, barcode types and
        /// orientations, and is then inserted into the sheet.
        /// </summary>
        internal static BarcodeGrid NewBarcodeGrid(this Sheet sheet,
            Field field,
            Region evalRegion,
            int length,
            BarcodeTypes types,
            BarcodeOrientations orientations,
            SkewDegree allowedSkew,
            Clip clip,
            int gridNumber = 0)
        {

            clip = MkClip(field, sheet, evalRegion, clip);
            // The grid is created with the clip's region. EvaluationRegion is set separately just
            // after, so the two can differ when the caller supplies a clip.
            var grid = sheet.CreateBarcodeGrid(clip.Name, field, clip.Region, length);
            grid.EvaluationRegion = evalRegion;
            grid.AllowedSkew = allowedSkew;
            grid.BarcodeTypes = types;
            grid.Orientations = orientations;
            // Name is set again from the clip, after the grid was created with the same name.
            grid.Name = clip.Name;
            grid.ClipRegion = clip.Region;
            grid.ClipRotation = clip.Rotation;
            // Records the field's LengthInDocument as it stands before this grid is added to the
            // sheet.
            grid.StartingPositionOnLoad = grid.Field.LengthInDocument;
            // AddGrid receives gridNumber - 1, so the default gridNumber of 0 arrives as -1 and
            // gridNumber 1 as 0.
            sheet.AddGrid(grid, gridNumber - 1);

            return grid;

        }

        /// <summary>
        /// Creates a hardware barcode grid, which has no evaluation region, so no region is
        /// validated.
        /// </summary>
        internal static HardwareBarcodeGrid NewHardwareBarcodeGrid(this Sheet sheet,
                Field field,
                int length,
                Clip clip,
                int gridNumber = 0)
        {
            // Without a clip, the grid gets a generated name and no clip region or rotation is set
            // on it.
            if (clip == null)
            {
                clip = MkClip(field, sheet);
                var grid1 = sheet.CreateHardwareBarcodeGrid(clip.Name, field, length);
                grid1.StartingPositionOnLoad = grid1.Field.LengthInDocument;
                sheet.AddGrid(grid1, gridNumber - 1);
                // HardwareBarcodeCount is read only after AddGrid has run.
                grid1.HardwareBarcodeNumber = sheet.HardwareBarcodeCount;
                return grid1;
            }

            var grid = sheet.CreateHardwareBarcodeGrid(clip.Name, field, length);
            grid.ClipRegion = clip.Region;
            grid.ClipRotation = clip.Rotation;
            grid.StartingPositionOnLoad = grid.Field.LengthInDocument;
            sheet.AddGrid(grid, gridNumber - 1);
            grid.HardwareBarcodeNumber = sheet.HardwareBarcodeCount;
            return grid;
        }

        /// <summary>
        /// Creates an advanced character recognition grid. The optional callback can configure the
        /// recognizer before the builder applies the region, clip, cutoff and placement settings.
        /// </summary>
        internal static void NewAdvancedCharacterRecognitionGrid(this Sheet sheet,
            Field field,
            Region evalRegion,
            int length,
            Clip clip = null,
            int cutoff = 5,
            bool enableConditionalClipping = false,
            Action<AdvancedCharacterRecognition> more = null,
            int gridNumber = 0)
        {

            clip = MkClip(field, sheet, evalRegion, clip);

            var acr = new AdvancedCharacterRecognition(clip, sheet, field, length);

            // The callback runs before the assignments below, so any value it sets for
            // EvaluationRegion, ClipRegion, ClipRotation, CutoffValue, EnableConditionalClipping
            // or StartingPositionOnLoad is overwritten.
            if (more != null)
                more(acr);

            var grid = acr._Grid;
            grid.EvaluationRegion = evalRegion;
            grid.ClipRegion = clip.Region;
            grid.ClipRotation = clip.Rotation;
            grid.CutoffValue = cutoff;
            grid.EnableConditionalClipping = enableConditionalClipping;
            grid.StartingPositionOnLoad = grid.Field.LengthInDocument;
            // gridNumber - 1 is passed as in the barcode builders, so the default 0 becomes -1.
            sheet.AddGrid(grid, gridNumber - 1);
        }

        /// <summary>
        /// Creates one mark-response grid read across several evaluation regions, with the caller's
        /// table and style. Each property is set on a bare grid rather than passed to the
        /// multi-argument factory.
        /// </summary>
        internal static MarkResponseGrid NewLinkedGrid(this Sheet sheet,
            Field field,
            IList<MarkResponseRegion> evalRegions,
            TranslateTable translateTable,
            MarkResponseStyle responseStyle,
            Clip clip = null,
            MarkStyle markStyle = MarkStyle.Vertical,
            int thresholdOffset = 0,
            int gridNumber = 0)
        {
            // The list overload of MkClip does no geometry validation. A null clip becomes a clip
            // covering all the regions.
            clip = MkClip(field, sheet, evalRegions, clip);

            var gridSplit = sheet.CreateMarkResponseGrid(
                clip.Name,
                field);
            gridSplit.ClipRotation = clip.Rotation;
            gridSplit.ResponseStyle = responseStyle;
            gridSplit.TranslateTable = translateTable;
            gridSplit.SetEvaluationRegions(evalRegions);
            gridSplit.ClipRegion = clip.Region;

            gridSplit.MarkStyle = markStyle;
            gridSplit.OmrThresholdOffset = thresholdOffset;
            gridSplit.StartingPositionOnLoad = gridSplit.Field.LengthInDocument;
            // Placement goes through AddGrid with gridNumber - 1, and GridNumber is not set here.
            sheet.AddGrid(gridSplit, gridNumber - 1);

            return gridSplit;
        }

        /// <summary>
        /// Creates a summation-checking grid across several regions. The translate table is
        /// referred to by its index in the application's table list.
        /// </summary>
        internal static MarkResponseGrid NewLinkedGrid(this Sheet sheet,
            TranslateTable translateTable,
            Field field,
            IList<MarkResponseRegion> evalRegions,
            int minSum = 0,
            int maxSum = 0,
            Clip clip = null,
            MarkStyle markStyle = MarkStyle.Vertical,
            int thresholdOffset = 0,
            int gridNumber = 0)
        {

            var responseStyle = MarkResponseStyle.SummationChecking;
            // IList.IndexOf returns -1 when the table is not in field.Application.TranslateTables,
            // and that value is passed on unchanged.
            int tt = field.Application.TranslateTables.IndexOf(translateTable);
            // Same 0 <= minSum <= maxSum rule as NewSummationGrid. Here it is checked before the
            // clip is resolved.
            if (maxSum < 0)
                throw new ArgumentOutOfRangeException("maxSum", maxSum, "Cannot be negative.");
            if (minSum < 0 || minSum > maxSum)
                throw new ArgumentOutOfRangeException("minSum", minSum, string.Format("Must be between 0 and {0} ({1})", "maxSum", maxSum));

            clip = MkClip(field, sheet, evalRegions, clip);
            var grid = sheet.NewMarkResponseGrid(clip.Name, field, evalRegions, clip.Region, tt, responseStyle, minSum, maxSum);
            grid.ClipRotation = clip.Rotation;
            grid.MarkStyle = markStyle;
            grid.OmrThresholdOffset = thresholdOffset;
            grid.GridNumber = gridNumber;

            return grid;
        }

        /// <summary>
        /// Builds an OMR region from three locations forming a straight or L-shaped path. A and E
        /// become the corners, and C is used only to check the shape.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal static MarkResponseRegion CreateOMRRegion(this Sheet sheet,
            MarkLocation a,
            MarkLocation c,
            MarkLocation e)
        {
            // Only straight lines are accepted, such as
            //  
            //   A
            //   |
            //   |
            //   C
            //   |
            //   |
            //   E
            //      or
            //   A-----------C
            //               |
            //               |
            //               E

            if (sheet == null)
                throw new ArgumentNullException("sheet");
            sheet.Validate(a, "a");
            sheet.Validate(c, "c");
            sheet.Validate(e, "e");

            // All three locations must share one side; otherwise it throws before any shape check.
            if (a.SideOfSheet != c.SideOfSheet || c.SideOfSheet != e.SideOfSheet)
                throw new ArgumentException("A, C and E must be on the same side of the sheet.");

            // The first pair of flags compares A with C, and the second pair compares C with E.
            bool hasSameColumns = (a.CellColumn == c.CellColumn);
            bool hasSameTimingLines = (a.TimingLine == c.TimingLine);

            bool hasSameAsetc = (c.CellColumn == e.CellColumn);
            bool hasSameCetc = (c.TimingLine == e.TimingLine);

            // If A and C share a column, C and E must share a timing line; if A and C share a
            // timing line, C and E must share a column. When A equals C, both rules apply, so E
            // must also equal C.
            if (!hasSameColumns && !hasSameTimingLines)
                throw new ArgumentException("A and C must be along the same cell column or timing line.");
            if (hasSameColumns && !hasSameCetc)
                throw new ArgumentException("C and E must be along the same timing line.");
            if (hasSameTimingLines && !hasSameAsetc)
                throw new ArgumentException("C and E must be along the same cell column.");


            MarkLocation start = a;
            MarkLocation end = e;
            // Sharing a column with C gives ColumnFirst, and otherwise TimingLineFirst. Spacing is
            // left to CreateEvaluationRegion's defaults.
            MarkResponseElementOrientation orientation = hasSameColumns ? MarkResponseElementOrientation.ColumnFirst : MarkResponseElementOrientation.TimingLineFirst;
            return sheet.CreateEvaluationRegion(start, end, orientation);

        }

        /// <summary>
        /// Builds an OMR region from five locations. A, B and C run along one line, and C, D and E
        /// run along the perpendicular line through C. A to B sets the choice spacing, C to D sets
        /// the element spacing, and A and E become the corners.
        /// </summary>
        [ExcludeFromCodeCoverage]
        internal static MarkResponseRegion CreateOMRRegion(this Sheet sheet,
            MarkLocation a,
            MarkLocation b,
            MarkLocation c,
            MarkLocation d,
            MarkLocation e)
        {

            if (sheet == null)
                throw new ArgumentNullException("sheet");
            sheet.Validate(a, "a");
            sheet.Validate(b, "b");
            sheet.Validate(c, "c");
            sheet.Validate(d, "d");
            sheet.Validate(e, "e");

            // All five locations must be on one side of the sheet.
            if (a.SideOfSheet != b.SideOfSheet || b.SideOfSheet != c.SideOfSheet || c.SideOfSheet != d.SideOfSheet || d.SideOfSheet != e.SideOfSheet)
                throw new ArgumentException("A, B, C, D and E must be on the same side of the sheet.");

            MarkResponseElementOrientation gridOrientation = MarkResponseElementOrientation.ColumnFirst;

            int choiceSpacing = 0;
            int elementSpacing = 0;

            // The first branch is taken when A, B and C share a cell column, so they step along
            // timing lines and C, D and E must step along columns.
            if (a.CellColumn == b.CellColumn && b.CellColumn == c.CellColumn)
            {
                // The outer test is true when the timing lines are not strictly increasing, and
                // the inner one when they are not strictly decreasing. Only when both fail does it
                // throw. Equal neighbours, such as B on the same line as A, therefore always
                // throw.
                if (a.TimingLine >= b.TimingLine || b.TimingLine >= c.TimingLine)
                {
                    if (c.TimingLine >= b.TimingLine || b.TimingLine >= a.TimingLine)
                    {
                        throw new ArgumentException("A, B and C must be ordered.");
                    }
                }

                if ((!(c.TimingLine == d.TimingLine) || !(d.TimingLine == e.TimingLine)))
                {
                    throw new ArgumentException("C, D and E must be along the same timing line.");
                }
                // The same both-directions test applies to the columns of C, D and E.
                if (c.CellColumn >= d.CellColumn || d.CellColumn >= e.CellColumn)
                {
                    if (e.CellColumn >= d.CellColumn || d.CellColumn >= c.CellColumn)
                    {
                        throw new ArgumentException("C, D and E must be ordered.");
                    }
                }
                gridOrientation = MarkResponseElementOrientation.ColumnFirst;
                choiceSpacing = b.TimingLine - a.TimingLine;
                elementSpacing = d.CellColumn - c.CellColumn;
            }
            else if (a.TimingLine == b.TimingLine && b.TimingLine == c.TimingLine)
            {
                // In the second branch A, B and C share a timing line, so their columns must be
                // strictly increasing or strictly decreasing.
                if (a.CellColumn >= b.CellColumn || b.CellColumn >= c.CellColumn)
                {
                    if (c.CellColumn >= b.CellColumn || b.CellColumn >= a.CellColumn)
                    {
                        throw new ArgumentException("A, B and C must be ordered.");
                    }
                }

                // C, D and E must then share a column, with strictly monotonic timing lines.
                if ((!(c.CellColumn == d.CellColumn) || !(d.CellColumn == e.CellColumn)))
                {
                    throw new ArgumentException("C, D and E must be along the same cell column.");
                }
                if (c.TimingLine >= d.TimingLine || d.TimingLine >= e.TimingLine)
                {
                    if (e.TimingLine >= d.TimingLine || d.TimingLine >= c.TimingLine)
                    {
                        throw new ArgumentException("C, D and E must be ordered.");
                    }
                }
                // Orientation is TimingLineFirst. Choice spacing is measured in columns and
                // element spacing in timing lines.
                gridOrientation = MarkResponseElementOrientation.TimingLineFirst;
                choiceSpacing = b.CellColumn - a.CellColumn;
                elementSpacing = d.TimingLine - c.TimingLine;
            }
            else
            {
                // Reached when A, B and C share neither a column nor a timing line.
                throw new ArgumentException("A, B and C must be along the same cell column or timing line.");
            }

            MarkLocation start = a;
            MarkLocation end = e;
            return sheet.CreateEvaluationRegion(start, end, gridOrientation, choiceSpacing, elementSpacing);
        }
    }
}
