/*
 * Wraps an application-definition sheet in a fluent builder. Public methods check their arguments
 * against the limits declared here, write the result into the wrapped sheet and return the same
 * Sheet so calls can be chained. Internal methods unwrap builder objects (fields, mark regions,
 * OMR sources) and forward them to the wrapped sheet's grid constructors. Paper height is tied to
 * the larger timing-mark count of the two sides through CalculateSynthesizedSize: the constructor
 * quietly raises a height that is too short, while PaperSizeEnglish and PaperSizeMetric reject it.
 * Paper size must be set before any grid or skew mark exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    /// <summary>
    /// Sheet manages a single sheet, aka "page", in a document. 
    /// </summary>
    public sealed class Sheet
    {
        /// <summary>
        /// The wrapped sheet that every builder call writes into; DynamicThresholdType and
        /// VisitDetails reach the same instance.
        /// </summary>
        internal Renvivik.ScanTools.Prisma.ApplicationDefinition.Sheet _Sheet;

        /// <summary>
        /// Minimum width, in inches.
        /// </summary>
        public const double WidthMinEnglish = 2;
        /// <summary>
        /// Maximum width, in inches.
        /// </summary>
        public const double WidthMaxEnglish = 8.65;
        /// <summary>
        /// Minimum height, in inches.
        /// </summary>
        public const double HeightMinEnglish = 2;
        /// <summary>
        /// Maximum height, in inches.
        /// </summary>
        public const double HeightMaxEnglish = 14;

        /// <summary>
        /// Minimum width, in MM.
        /// </summary>
        public const double WidthMinMetric = 50.8;
        /// <summary>
        /// Maximum width, in MM.
        /// </summary>
        public const double WidthMaxMetric = (8.65 * 25.4);
        /// <summary>
        /// Minimum height, in MM.
        /// </summary>
        public const double HeightMinMetric = 50.8;
        /// <summary>
        /// Maximum height, in MM.
        /// </summary>
        public const double HeightMaxMetric = (14 * 25.4);

        /// <summary>
        /// Maximum total timing marks, in all grids and orientations, for the current Sheet.
        /// </summary>
        public static readonly int MaxTimingMarks = Renvivik.ScanTools.Prisma.ApplicationDefinition.Sheet.MaxTimingMarks;
        /// <summary>
        /// Maximum total grids, in all orientations, for the current Sheet.
        /// </summary>
        public static readonly int MaxGrids = Renvivik.ScanTools.Prisma.ApplicationDefinition.Sheet.MaxGrids;
        /// <summary>
        /// Maximum total hardware barcodes, in all orientations, for the current Sheet.
        /// </summary>
        public static readonly int MaxHardwareBarcodes = Renvivik.ScanTools.Prisma.ApplicationDefinition.Sheet.MaxHardwareBarcodes;

        /// <summary>
        /// Maximum thickness, in mils (plural for 1000th of an inch), for the current Sheet.
        /// </summary>
        public static readonly int MaxThickness = 13;

        /// <summary>
        /// Maximum skew marks, in both the horizontal and vertical orientations, for the current Sheet.
        /// </summary>
        public static readonly int MaxSkewMarks = 6;

        /// <summary>
        /// Runs the height check once when the wrapper is made, so a sheet built with too short a
        /// height still ends up tall enough for its timing marks.
        /// </summary>
        internal Sheet(Renvivik.ScanTools.Prisma.ApplicationDefinition.Sheet sheet)
        {
            _Sheet = sheet;

            // c# builder workaround to replicate
            // automatic calculations while using fluent interface:
            //                .PaperSizeEnglish(width: 8.5, height: 6)
            // we already sent the expected height (6),
            // now must verify and adjust synthesized height if needed (7).

            double height = sheet.PaperHeight / 1000d;

            // The side with more timing marks sets the height needed, because both sides share one
            // paper height.
            int timingMarks = Math.Max(sheet.Front.TimingMarkCount, sheet.Back.TimingMarkCount);

            // Example: 52 timing marks at 0.125 inch plus the 0.5 inch border need 7 inches, so a
            // stored height of 6000 (6 inches) becomes 7000. The reduced mark count written back
            // through the ref argument is not used here.
            if (CalculateSynthesizedSize(ref height, ref timingMarks))
            {
                // PaperHeight is kept in thousandths of an inch, so 7 inches is written as 7000.
                _Sheet.PaperHeight = (int)(height * 1000);
            }
        }

        #region C# Builder Interface Methods

        /// <summary>
        /// Builds the core region from two corner locations and wraps it so the grid methods below
        /// can unwrap it again through _MarkResponseRegion.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal MarkResponseRegion CreateOMRRegion(
            MarkLocation start, 
            MarkLocation end, 
            MarkResponseElementOrientation orientation = MarkResponseElementOrientation.Row,
            int choiceSpacing = 1,
            int elementSpacing = 1)
        {
            return new MarkResponseRegion(_Sheet.CreateOMRRegion(start, end, orientation, choiceSpacing, elementSpacing));
        }

        internal Sheet NewAlphabeticNoSpaceResponse(
            Field field,
            MarkResponseRegion evalRegion,
            bool markAllThatApply = false,
            bool leftJustify = true,
            Clip clip = null,
            OMRSource omrSource = null,
            int gridNumber = 0)
        {
            // Each response method forwards the same argument order. The OMR source is split into
            // its mark style and threshold offset, because the wrapped sheet takes those two
            // values separately.
            _Sheet.NewAlphabeticNoSpaceResponse(
                field._Field,
                evalRegion._MarkResponseRegion,
                markAllThatApply,
                leftJustify,
                clip,
                omrSource._MarkStyle,
                omrSource._ThresholdOffset,
                gridNumber);

            return this;
        }

        internal Sheet NewAlphaNumericResponse(
            Field field,
            MarkResponseRegion evalRegion,
            bool markAllThatApply = false,
            bool leftJustify = true,
            Clip clip = null,
            OMRSource omrSource = null,
            int gridNumber = 0)
        {
            _Sheet.NewAlphaNumericResponse(
                field._Field,
                evalRegion._MarkResponseRegion,
                markAllThatApply,
                leftJustify,
                clip,
                omrSource._MarkStyle,
                omrSource._ThresholdOffset,
                gridNumber);

            return this;
        }

        internal Sheet NewNumericResponse(
            Field field,
            MarkResponseRegion evalRegion,
            bool markAllThatApply = false,
            bool leftJustify = true,
            Clip clip = null,
            OMRSource omrSource = null,
            int gridNumber = 0)
        {
            _Sheet.NewNumericResponse(
                field._Field,
                evalRegion._MarkResponseRegion,
                markAllThatApply,
                leftJustify,
                clip,
                omrSource._MarkStyle,
                omrSource._ThresholdOffset,
                gridNumber);

            return this;
        }

        internal Sheet NewTwoDigitResponse(
            Field field,
            MarkResponseRegion evalRegion,
            bool markAllThatApply = false,
            bool leftJustify = true,
            Clip clip = null,
            OMRSource omrSource = null,
            int gridNumber = 0)
        {
            _Sheet.NewTwoDigitResponse(
                field._Field,
                evalRegion._MarkResponseRegion,
                markAllThatApply,
                leftJustify,
                clip,
                omrSource._MarkStyle,
                omrSource._ThresholdOffset,
                gridNumber);

            return this;
        }

        internal Sheet NewOneDigitResponse(
            Field field,
            MarkResponseRegion evalRegion,
            bool markAllThatApply = false,
            bool leftJustify = true,
            Clip clip = null,
            OMRSource omrSource = null,
            int gridNumber = 0)
        {
            _Sheet.NewOneDigitResponse(
                field._Field, 
                evalRegion._MarkResponseRegion, 
                markAllThatApply, 
                leftJustify, 
                clip,
                omrSource._MarkStyle, 
                omrSource._ThresholdOffset, 
                gridNumber);

            return this;
        }

        internal Sheet NewSummationGrid(
            TranslateTable translateTable,
            Field field,
            MarkResponseRegion evalRegion,
            int minSum = 0,
            int maxSum = 0,
            Clip clip = null,
            OMRSource omrSource = null,
            int gridNumber = 0)
        {
            // Unlike the response methods, this one passes the caller's translate table through,
            // together with the sum limits minSum and maxSum.
            _Sheet.NewSummationGrid(
                translateTable,
                field._Field,
                evalRegion._MarkResponseRegion,
                minSum,
                maxSum,
                clip,
                omrSource._MarkStyle,
                omrSource._ThresholdOffset,
                gridNumber);

            return this;
        }

        internal Sheet NewBinary(
            Field field,
            MarkResponseRegion evalRegion,
            Clip clip,
            OMRSource omrSource,
            int gridNumber = 0)
        {
            // The binary, scoring, litho, parity and BCD methods all go through
            // NewMarkResponseGrid and differ only in the fixed translate table. The two false
            // arguments are the same in every one of them.
            _Sheet.NewMarkResponseGrid(
                field._Field, 
                evalRegion._MarkResponseRegion, 
                TranslateTable.Binary, 
                false, 
                false, 
                clip,
                omrSource._MarkStyle, 
                omrSource._ThresholdOffset, 
                gridNumber);

            return this;
        }

        internal Sheet NewBinaryScoring(
            Field field,
            MarkResponseRegion evalRegion,
            Clip clip,
            OMRSource omrSource,
            int gridNumber = 0)
        {
            _Sheet.NewMarkResponseGrid(
                field._Field, 
                evalRegion._MarkResponseRegion, 
                TranslateTable.BinaryScoring, 
                false, 
                false, 
                clip,
                omrSource._MarkStyle,
                omrSource._ThresholdOffset, 
                gridNumber);

            return this;
        }

        internal Sheet NewLitho(
            Field field,
            MarkResponseRegion evalRegion, 
            Clip clip, 
            OMRSource omrSource,
            int gridNumber = 0)
        {
            _Sheet.NewMarkResponseGrid(
                field._Field, 
                evalRegion._MarkResponseRegion,
                TranslateTable.LithoCode, 
                false, 
                false, 
                clip,
                omrSource._MarkStyle, 
                omrSource._ThresholdOffset, 
                gridNumber);

            return this;
        }

        internal Sheet NewBinaryWithParity(
            Field field,
            MarkResponseRegion evalRegion, 
            Clip clip, 
            OMRSource omrSource, 
            int gridNumber = 0)
        {
            _Sheet.NewMarkResponseGrid(
                 field._Field, 
                 evalRegion._MarkResponseRegion,
                 TranslateTable.BinaryWithParity, 
                 false, 
                 false, 
                 clip,
                 omrSource._MarkStyle, 
                 omrSource._ThresholdOffset,
                 gridNumber);

            return this;
        }

        internal Sheet NewBinaryCodedDecimal(
            Field field,
            MarkResponseRegion evalRegion,
            Clip clip, 
            OMRSource omrSource, 
            int gridNumber = 0)
        {
            _Sheet.NewMarkResponseGrid(
                field._Field, 
                evalRegion._MarkResponseRegion,
                TranslateTable.BinaryCodedDecimal, 
                false, 
                false, 
                clip,
                omrSource._MarkStyle, 
                omrSource._ThresholdOffset,
                gridNumber);

            return this;
        }

        internal Sheet NewBarcodeGrid(
            Field field,
            Renvivik.ScanTools.Prisma.ApplicationDefinition.Region evalRegion,
            int length,
            BarcodeTypes types,
            BarcodeOrientations orientations,
            SkewDegree allowedSkew,
            Clip clip,
            int gridNumber = 0)
        {
            // The region is already a core Region here, not a builder MarkResponseRegion, so it is
            // passed through without unwrapping.
            _Sheet.NewBarcodeGrid(
                field._Field, 
                evalRegion, 
                length, 
                types, 
                orientations, 
                allowedSkew, 
                clip, 
                gridNumber);

            return this;
        }

        internal Sheet NewHardwareBarcodeGrid(
            Field field,
            int length,
            Clip clip,
            int gridNumber = 0)
        {
            // No region is passed, because a hardware barcode grid takes only a field, a length
            // and a clip.
            _Sheet.NewHardwareBarcodeGrid(field._Field, length, clip, gridNumber);
            return this;
        }

        internal Sheet NewAdvancedCharacterRecognitionGrid(
            Field field,
            Renvivik.ScanTools.Prisma.ApplicationDefinition.Region evalRegion,
            int length,
            Clip clip = null,
            int cutoff = 5, 
            bool enableConditionalClipping = false,
            Action<AdvancedCharacterRecognition> more = null,
            int gridNumber = 0)
        {
            // The optional more callback is handed on unchanged, so the wrapped sheet decides when
            // it is invoked on the recognition settings.
            _Sheet.NewAdvancedCharacterRecognitionGrid(
                field._Field,
                evalRegion,
                length,
                clip,
                cutoff,
                enableConditionalClipping,
                more,
                gridNumber);

            return this;
        }

        #endregion

        #region C# Builder Fluent Interface methods only

        /// <summary>
        /// paper thickness in mils (0.001-inch)
        /// </summary>
        public Sheet Thickness(int mils = 0)
        {
            // Accepts 0 through MaxThickness (13) mils inclusive; 0 is the default.
            if (mils < 0 || mils > MaxThickness)
            {
                throw new ArgumentOutOfRangeException(nameof(mils), mils, $"Must be between 0 (default) and {MaxThickness}. 1 mil = 0.001 inch.");
            }

            _Sheet.Thickness = mils;
            return this;
        }

        /// <summary>
        /// EZData hardware option where the bias bar is printed 0.16-inch away from the timing line, outside of the cell.
        /// </summary>
        /// <param name="timingLine">determines where to record the image's bias bar in the timing line</param>
        public Sheet EZDataBiasBarLocation(int? timingLine = 1)
        {
            // Only the front side is written, and the upper bound is the front side's timing-mark
            // count. Null and 0 both store 0; any other value must fall between 1 and that count.
            if (timingLine.HasValue)
            {
                if (timingLine == 0)
                    _Sheet.Front.EZDataBiasBarLocation = 0;     // documentation calls for this to be NA
                else if (timingLine < 1 || timingLine > _Sheet.Front.TimingMarkCount)
                    throw new ArgumentOutOfRangeException(nameof(timingLine), timingLine, $"Must be between 1 (default) and {_Sheet.Front.TimingMarkCount}.");
                else
                    _Sheet.Front.EZDataBiasBarLocation = timingLine.Value;
            }
            else
                _Sheet.Front.EZDataBiasBarLocation = 0;     // documentation calls for this to be NA

            return this;
        }

        /// <summary>
        /// If string.Empty is empty passed, it must be done programmatically.
        /// </summary>
        public Sheet SkewMarks(params MarkLocation[] skewMarks)
        {
            // Up to MaxSkewMarks (6) entries are allowed; an empty call passes this check and the
            // duplicate check.
            if (skewMarks.Length > MaxSkewMarks)
            {
                throw new ArgumentOutOfRangeException(nameof(skewMarks), skewMarks, $"Count must be between 0 and {MaxSkewMarks}.");
            }

            // Duplicates are found by Distinct, which uses MarkLocation's own equality, so two
            // entries that compare equal there count as one.
            if (skewMarks.Length != skewMarks.Distinct().Count())
            {
                throw new ArgumentException("Contains duplicate skew marks.", nameof(skewMarks));
            }

            // CheckSkewMarks takes no arguments and tests what SetSkewMarks has just stored, so
            // the marks are stored first. When the check fails the exception is raised with those
            // marks already in place.
            _Sheet.SetSkewMarks(skewMarks);
            if (!_Sheet.CheckSkewMarks())
            {
                throw new ArgumentException("Contains 1 or more skew marks that are invalid. Check the timing line and cell column.", nameof(skewMarks));
            }

            return this;
        }

        /// <summary>
        /// Internal helper used by the public Rotation overload to set the clip rotation of one
        /// side.
        /// </summary>
        internal void Rotation(Side side, ClipRotation rotation) => side.ClipRotation = rotation;

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Sheet Rotation(ClipRotation rotation, params SideOfSheet[] sides)
        {
            bool front = sides.Contains(SideOfSheet.Front);
            bool back = sides.Contains(SideOfSheet.Back);

            // Passing no side, or only values other than Front and Back, applies the rotation to
            // both sides.
            if (!(front || back))
            {
                // this is the only valid form of user-input validation in this class
                front = back = true;
            }

            if (front)
            {
                Rotation(_Sheet.Front, rotation);
            }

            if (back)
            {
                Rotation(_Sheet.Back, rotation);
            }

            return this;
        }

        /// <summary>
        /// A null callback is rejected before any helper is created.
        /// </summary>
        public Sheet DynamicThresholdType(Action<Builder.DynamicThresholdType> more)
        {
            if (more == null)
            {
                throw new ArgumentNullException(nameof(more));
            }

            // A fresh helper is made on each call, but it writes into this sheet's wrapped sheet,
            // so settings from earlier calls remain in place.
            more(new Builder.DynamicThresholdType(this));

            return this;
        }

        #region Paper Size

        /// <summary>
        /// Called first by both paper-size methods, so a sheet with any grid or skew mark is
        /// refused before its arguments are even checked.
        /// </summary>
        void PaperSizeChanging()
        {
            // based on MPS DLL behavior
            if (_Sheet.Grids.Count > 0)
            {
                throw new InvalidOperationException("Paper Size cannot be modified after adding form elements. Examples: form ids, (grids), skew marks.");
            }

            // based on MPS DLL behavior
            if (_Sheet.SkewMarks.Count > 0)
            {
                throw new InvalidOperationException("Paper Size cannot be modified after adding form elements. Examples: form ids, grids, (skew marks).");
            }
        }

        public Sheet PaperSizeEnglish(double width = 8.5, double height = 11)
        {
            // With the defaults, 8.5 by 11 inches passes the ranges 2 to 8.65 for width and 2 to
            // 14 for height.
            PaperSizeChanging();

            if (width < WidthMinEnglish || width > WidthMaxEnglish)
            {
                throw new ArgumentOutOfRangeException(nameof(width), width, $"Must be between {WidthMinEnglish} and {WidthMaxEnglish}.");
            }

            if (height < HeightMinEnglish || height > HeightMaxEnglish)
            {
                throw new ArgumentOutOfRangeException(nameof(height), height, $"Must be between {HeightMinEnglish} and {HeightMaxEnglish}.");
            }

            // The entered height is kept for the message, because CalculateSynthesizedSize
            // overwrites height and the mark count through ref when it fails.
            double userInputHeight = height;
            int timingMarks = Math.Max(_Sheet.Front.TimingMarkCount, _Sheet.Back.TimingMarkCount);
            int maxTimingMarks = timingMarks;
            // Example: with 52 timing marks and height 6, the check returns true, and the message
            // reads that 44 of 52 marks fit and at least 7 inches is required.
            if (CalculateSynthesizedSize(ref height, ref maxTimingMarks))
            {
                throw new ArgumentException($"Height can accomodate {maxTimingMarks} of {timingMarks} timing marks. Required at least {height} inches, actual {userInputHeight} inches.", nameof(height));
            }

            // Stored in thousandths of an inch with truncation, so 8.5 inches becomes 8500.
            _Sheet.PaperWidth = (int)(width * 1000);
            _Sheet.PaperHeight = (int)(height * 1000);
            return this;
        }

        public Sheet PaperSizeMetric(double width = 216, double height = 279)
        {
            PaperSizeChanging();

            if (width < WidthMinMetric || width > WidthMaxMetric)
            {
                throw new ArgumentOutOfRangeException(nameof(width), width, $"Must be between {WidthMinMetric} and {WidthMaxMetric}.");
            }

            if (height < HeightMinMetric || height > HeightMaxMetric)
            {
                throw new ArgumentOutOfRangeException(nameof(height), height, $"Must be between {HeightMinMetric} and {HeightMaxMetric}.");
            }

            // The entered millimetre value is kept, because height is turned into inches for the
            // check and may then be replaced by the required height.
            double userInputHeight = height;
            int timingMarks = Math.Max(_Sheet.Front.TimingMarkCount, _Sheet.Back.TimingMarkCount);
            // Converted to inches so the same timing-mark arithmetic as the English path can be
            // used; 279 mm becomes about 10.98 inches.
            height = (height / 25.4);
            int maxTimingMarks = timingMarks;
            if (CalculateSynthesizedSize(ref height, ref maxTimingMarks))
            {
                throw new ArgumentException($"Height can accomodate {maxTimingMarks} of {timingMarks} timing marks. Required at least {height * 25.4} MM, actual {userInputHeight} MM.", nameof(height));
            }

            // Millimetres become thousandths of an inch with truncation: 216 mm gives 8503.
            _Sheet.PaperWidth = (int)(1000 * (width / 25.4));
            // The entered height is converted again here, which leaves the same stored value as
            // converting height, since the check passed without changing it.
            _Sheet.PaperHeight = (int)(1000 * (userInputHeight / 25.4));
            return this;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        Sheet PaperSize(UnitOfMeasure unitOfMeasure, int width, int height)
        {
            // Dispatches to the metric or English method according to the unit; any other unit is
            // rejected.
            if (unitOfMeasure == UnitOfMeasure.World01MM)
            {
                PaperSizeMetric(width / 100, height / 100);
            }
            else if (unitOfMeasure == UnitOfMeasure.World001Inches)
            {
                PaperSizeEnglish(width / 1000, height / 1000);
            }
            else
            {
                throw new ArgumentOutOfRangeException(nameof(unitOfMeasure), unitOfMeasure, "Must be World001Inches or World01MM.");
            }

            return this;
        }

        /// <summary>
        /// Returns false when height already covers the timing marks. Otherwise it returns true,
        /// sets height to the height the marks need and sets countTimingMarks to how many marks fit
        /// in the old height. Both ref values change only on the true path.
        /// </summary>
        private bool CalculateSynthesizedSize(ref double height, ref int countTimingMarks)
        {
            double heightBorder = 0.5;
            double heightIncrement = 0.125;
            // Under SixTenBasic each timing mark takes one sixth of an inch instead of one eighth.
            if (_Sheet.Application.ImageScannerSettings.ReadCellSpacing == ReadCellSpacing.SixTenBasic)
            {
                heightIncrement = 1d / 6;
            }

            // The needed height is cut down to whole thousandths of an inch. Example: 31 marks at
            // one sixth give 5.1666 plus 0.5, which becomes 5.666.
            double mathHeight = ((int)((countTimingMarks * heightIncrement + heightBorder) * 1000) / 1000d);
            // Equal heights pass, so a height of exactly 6.5 with 48 marks at 0.125 is accepted.
            if (height >= mathHeight)
            {
                return false;
            }

            // The marks that fit are counted after the border is taken off: a 6 inch height gives
            // (6 - 0.5) / 0.125 = 44 marks.
            countTimingMarks = (int)((height - heightBorder) / heightIncrement);
            // Height is set to the needed height only after the fitting count has been taken from
            // the old height, so the order of these two lines matters.
            height = mathHeight;
            return true;
        }

        #endregion

        #region Background images

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Sheet RemoveBlackFromBackgrounds(bool value = true)
        {
            // The setting is shared by the whole sheet, so once it is true it cannot be turned
            // back to false; setting true again is always allowed.
            if (!value && _Sheet.RemoveDarkFromBackgroundImages)
            {
                throw new NotSupportedException("Both sides must have the same value for removeBlack.");
            }

            _Sheet.RemoveDarkFromBackgroundImages = value;
            return this;
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal void BackgroundImage(Side side, string file, ClipRotation rotation = ClipRotation.Rot0)
        {
            side.BackgroundImageFile = file;
            side.BackgroundImageRotation = rotation;
        }

        public Sheet BackgroundImage(string file, SideOfSheet sideOfSheet = SideOfSheet.Front, ClipRotation rotation = ClipRotation.Rot0, bool removeBlack = false)
        {
            // Null, empty or whitespace-only names are all rejected with ArgumentNullException.
            if (string.IsNullOrWhiteSpace(file))
            {
                throw new ArgumentNullException(nameof(file));
            }

            // Accepts names of up to 254 characters.
            if (file.Length > 254)
            {
                throw new ArgumentException($"Length must be less than {255}.", nameof(file));
            }

            // Any side value other than Front selects the back side. The sheet-wide remove-black
            // setting is applied after the file is stored, so once it has been set to true, a
            // later call that leaves removeBlack false throws with its file already written.
            var side = sideOfSheet == SideOfSheet.Front ? _Sheet.Front : _Sheet.Back;
            BackgroundImage(side, file, rotation);

            // because there is no mechanism to change effect sheet by sheet - this is placed here
            RemoveBlackFromBackgrounds(removeBlack);

            return this;
        }

        #endregion

        #region Stacker

        /// <summary>
        /// Every public stacker method ends here, storing the option and the stacker together.
        /// </summary>
        internal Sheet Stacker(
            StackerOption option = StackerOption.DefaultStacker,
            Stacker stacker = ApplicationDefinition.Stacker.PrimarySelectStacker)
        {
            _Sheet.StackerOption = option;
            _Sheet.Stacker = stacker;
            return this;
        }

        /// <summary>
        /// This method depends on the scanner's configuration setup.
        /// </summary>
        public Sheet SendToDefaultStacker()
        {
            // Uses the default option with the primary select stacker.
            return Stacker(StackerOption.DefaultStacker, ApplicationDefinition.Stacker.PrimarySelectStacker);
        }

        /// <summary>
        /// This method depends on the scanner's configuration setup.
        /// </summary>
        /// <param name="editProfileMayOverride">Use to override the Application Definition File behavior when routing paper into the SELECT stacker sheets</param>
        public Sheet SendToOutputStacker(bool editProfileMayOverride = false)
        {
            StackerOption option;
            // Without an override the routing is required and cannot be changed by an edit
            // profile.
            option = editProfileMayOverride ? StackerOption.EditProfileMayOverride : StackerOption.RequiredNoEditProfile;
            return Stacker(option, ApplicationDefinition.Stacker.OutputStacker);
        }

        /// <summary>
        /// This method depends on the scanner's configuration setup.
        /// </summary>
        /// <param name="editProfileMayOverride">Use to override the Application Definition File behavior when routing paper into the SELECT stacker sheets</param>
        public Sheet SendToPrimarySelectStacker(bool editProfileMayOverride = false)
        {
            StackerOption option;
            option = editProfileMayOverride ? StackerOption.EditProfileMayOverride : StackerOption.RequiredNoEditProfile;
            return this.Stacker(option, ApplicationDefinition.Stacker.PrimarySelectStacker);
        }

        /// <summary>
        /// This method depends on the scanner's configuration setup.
        /// </summary>
        /// <param name="editProfileMayOverride">Use to override the Application Definition File behavior when routing paper into the SELECT stacker sheets</param>
        public Sheet SendToSecondarySelectStacker(bool editProfileMayOverride = false)
        {
            StackerOption option;
            option = editProfileMayOverride ? StackerOption.EditProfileMayOverride : StackerOption.RequiredNoEditProfile;
            return this.Stacker(option, ApplicationDefinition.Stacker.SecondarySelectStacker);
        }

        #endregion

        #region Oddball call-sheet methods

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]      // untestable code; this method is called only in builder library
        internal Sheet NewLinkedGrid(
            Field field,
            IList<MarkResponseRegion> evalRegions,
            TranslateTable translateTable,
            Renvivik.ScanTools.Prisma.ApplicationDefinition.MarkResponseStyle responseStyle,
            Clip clip = null,
            OMRSource omrSource = null)
        {
            // The regions are unwrapped in the order given, so the core grid sees them in the
            // caller's order.
            var regions = new List<Renvivik.ScanTools.Prisma.ApplicationDefinition.MarkResponseRegion>();
            foreach (var evalRegion in evalRegions)
            {
                regions.Add(evalRegion._MarkResponseRegion);
            }

            // No grid number is passed, unlike the single-region grid methods.
            _Sheet.NewLinkedGrid(
                field._Field,
                regions,
                translateTable,
                responseStyle,
                clip,
                omrSource._MarkStyle,
                omrSource._ThresholdOffset);

            return this;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]      // untestable code; this method is called only in builder library
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal MarkResponseRegion CreateOMRRegion(MarkLocation start, MarkLocation end, MarkLocation orient)
        {
            // The three-point and five-point overloads wrap the core region in the same way as the
            // two-point overload.
            return new MarkResponseRegion(_Sheet.CreateOMRRegion(start, end, orient));
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]      // untestable code; this method is called only in builder library
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        internal MarkResponseRegion CreateOMRRegion(MarkLocation p1, MarkLocation p2, MarkLocation p3, MarkLocation p4, MarkLocation orient)
        {
            return new MarkResponseRegion(_Sheet.CreateOMRRegion(p1, p2, p3, p4, orient));
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]      // in this project, this method is used only with specific OMR projects
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void VisitDetails(Action<Renvivik.ScanTools.Prisma.ApplicationDefinition.Sheet> details)
        {
            if (details == null)
            {
                throw new ArgumentNullException(nameof(details));
            }

            // The caller gets the wrapped sheet itself, so any changes made there skip the checks
            // this builder applies.
            details(this._Sheet);
        }

        #endregion

        #endregion
    }
}
