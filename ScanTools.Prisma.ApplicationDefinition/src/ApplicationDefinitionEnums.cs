/*
 * Declares the option sets that an application definition stores for archiving, barcode reading,
 * thresholding, editing, field definition and form identification. The Description attribute on a
 * member holds its display text, and members marked EditorBrowsable(Never) stay usable but are
 * hidden from IntelliSense in other projects. After each "Other names" comment, members either
 * reuse a value already declared or add a new value that has no description. Enums marked Flags
 * give each option its own bit so options can be combined with the | operator. In every other enum
 * the values are exclusive codes.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    /// <summary>
    /// The visible entries are numbered 0 to 21 in declaration order, and most of their
    /// descriptions are angle-bracketed tokens. Literal and the hidden entries have plain-text
    /// descriptions instead.
    /// </summary>
    public enum ArchiveItemType
    {
        #region Public Constants
        [Description("<Data Files Path>")] DataFilesPath = 0,
        [Description("<Data File Name>")] DataFileName = 1,
        [Description("<Archive Set Name>")] ArchiveSetName = 2,
        [Description("<Application Number>")] ApplicationNumber = 3,
        [Description("<Starting Serial Number>")] StartingSerialNumber = 4,
        [Description("<Serial Number>")] SerialNumber = 5,
        [Description("<Batch Number>")] BatchNumber = 6,
        [Description("<Run Number>")] RunNumber = 7,
        [Description("<Scan Date>")] ScanDate = 8,
        [Description("<Clip Name>")] ClipName = 9,
        [Description("<Document Name>")] DocumentName = 10,
        [Description("<Document Number>")] DocumentNumber = 11,
        [Description("<Sheet Number>")] SheetNumber = 12,
        [Description("<Field Data>")] FieldData = 13,
        [Description("<Field Data Translated>")] FieldDataTranslated = 14,
        [Description("<Julian Date>")] JulianDate = 15,
        [Description("<Current Date>")] CurrentDate = 16,
        [Description("<Current Time>")] CurrentTime = 17,
        [Description("<User Entered Data>")] UserEnteredData = 18,
        /// <summary>
        /// BrowseToFile (19), ResetToDefault (20) and Invalid (-1) are hidden from IntelliSense, so
        /// callers writing code are steered to the data items.
        /// </summary>
        [Description("Browse to Archive Base Path"), EditorBrowsable(EditorBrowsableState.Never)] BrowseToFile = 19,
        [Description("DEFAULT"), EditorBrowsable(EditorBrowsableState.Never)] ResetToDefault = 20,
        [Description("Literal")] Literal = 21,
        /// <summary>
        /// -1 lies outside the valid range 0 to 22.
        /// </summary>
        [Description("Invalid"), EditorBrowsable(EditorBrowsableState.Never)] Invalid = -1,
        // Other names that callers use.
        DataFilePrefix = 22,
        /// <summary>
        /// From here the members reuse existing values: LiteralText is 21, NCSHeaderField is 13 and
        /// Page is 12. When a value has more than one name, Enum.ToString may return any of those
        /// names.
        /// </summary>
        LiteralText = Literal,
        NCSHeaderField = FieldData,
        Page = SheetNumber
        #endregion
    }

    /// <summary>
    /// Horizontal and Vertical are bits 1 and 2, and Any is their union (3). Up (4) and Down (8)
    /// are separate bits, so Any does not include them; for example, Any|Up is 7.
    /// </summary>
    [Flags]
    public enum BarcodeOrientations
    {
        #region Public Constants
        [Description("None")] None = 0,
        [Description("Horizontal")] Horizontal = 1,
        [Description("Vertical")] Vertical = 2,
        [Description("Any")] Any = 3,
        // Other names that callers use.
        Up = 4,
        Down = 8,
        VerticalAndHorizontal = Any
        #endregion
    }

    /// <summary>
    /// Each symbology has its own bit, so several can be combined; for example,
    /// Code39|Code128|QrCode is 1+16+128 = 145. None is 0, yet its display text reads "Any".
    /// </summary>
    [Flags]
    public enum BarcodeTypes
    {
        #region Public Constants
        [Description("Any")] None = 0,
        [Description("Code 39")] Code39 = 1,
        /// <summary>
        /// Code128 is declared before Code25 but holds bit 16. Only the numeric values decide which
        /// bits are used.
        /// </summary>
        [Description("Code 128")] Code128 = 16,
        [Description("Code 25")] Code25 = 2,
        /// <summary>
        /// Upc keeps bit 4, which is separate from UpcEan's bit 32, so a stored 4 still reads back
        /// as Upc.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use UpcEan instead."), Description("UPC")] Upc = 4,
        [Description("Codabar")] Codabar = 8,
        [Description("UPC/EAN")] UpcEan = 32,
        [Description("PDF417")] Pdf417 = 64,
        [Description("QR Code")] QrCode = 128,
        [Description("Datamatrix")] DataMatrix = 256,
        // Other names that callers use.
        PDF417 = Pdf417
        #endregion
    }

    public enum BitoneThresholdMethod
    {
        #region Public Constants
        [Description("Mixed / Handprint")] MixedOrHandprint = 0,
        [Description("Machine Print")] MachinePrint = 1,
        [Description("OMR")] MarkResponse = 2,
        [Description("Picture")] Picture = 3,
        [Description("Manual")] Manual = 4,
        [Description("None / Dithered")] Dithered = 5,
        // Other names that callers use.
        Best = 6,
        /// <summary>
        /// None shares value 5 with Dithered. Best, declared above, adds value 6 with no
        /// description.
        /// </summary>
        None = Dithered
        #endregion
    }

    /// <summary>
    /// Numbered adds value 2 beside Sequential (0) and Ascending (1), and has no description.
    /// </summary>
    public enum BookletSequence
    {
        #region Public Constants
        [Description("Sequential")] Sequential = 0,
        [Description("Ascending")] Ascending = 1,
        // Other names that callers use.
        Numbered = 2
        #endregion
    }

    public enum CharReplacementType
    {
        #region Public Constants
        [Description("Not used")] NotUsed = 0,
        [Description("All")] All = 1,
        [Description("Leading")] Leading = 2,
        [Description("Trailing")] Trailing = 3,
        // Other names that callers use.
        None = NotUsed,
        /// <summary>
        /// None equals NotUsed (0) and Standard equals All (1). No new value is added.
        /// </summary>
        Standard = All
        #endregion
    }

    public enum CharacterSetType
    {
        #region Public Constants

        [Description("ASCII")] ASCII = 0,
        [Description("EBCDIC")] EBCDIC = 1,

        #endregion
    }

    public enum ClipRotation
    {
        #region Public Constants
        [Description("No Rotation Applied")] Rotate0 = 0,
        /// <summary>
        /// Rotate90, Rotate180 and Rotate270 get the values 1, 2 and 3 from their position.
        /// Inserting a member before them would renumber them.
        /// </summary>
        [Description("Rotate 90 degrees Clockwise")] Rotate90,
        [Description("Rotate 180 Degrees")] Rotate180,
        [Description("Rotate 90 Degrees Counterclockwise")] Rotate270,
        // Other names that callers use.
        None = Rotate0,
        /// <summary>
        /// None and Rot0 both equal Rotate0 (0).
        /// </summary>
        Rot0 = Rotate0
        #endregion
    }

    public enum ClippingLightSource
    {
        #region Public Constants

        [Description("Disables use of the alternate stream even if the scanner supports one.")] Disabled = 0,
        [Description("24-Bit Full Color")] TrueColor = 1,
        [Description("Bitone")] Bitone = 2,
        [Description("8-Bit Grayscale (non-drop)")] Gray = 3,
        [Description("8-Bit Infrared (color-drop)")] Infrared = 4,
        [Description("8-Bit Red (color-drop)")] Red = 5,
        [Description("8-Bit Green (color-drop)")] Green = 6,
        [Description("8-Bit Blue (color-drop)")] Blue = 7,
        // Other names that callers use.
        Color = TrueColor,
        White = Gray,
        /// <summary>
        /// Ultraviolet adds value 8 after Blue (7). Color and White reuse the values 1 and 3.
        /// </summary>
        Ultraviolet = 8,
        // The clip runtime's names for the primary stream (lamp A, the front camera's image).
        LampA = Disabled,
        /// <summary>
        /// LampA and Front both share 0 with Disabled, so selecting the primary stream and
        /// disabling the alternate stream are stored as the same value.
        /// </summary>
        Front = Disabled

        #endregion
    }

    public enum ConversionOutputMode
    {
        #region Public Constants
        [Description("Append")] Append = 0,
        [Description("Replace")] Replace = 1,
        #endregion
    }

    public enum Correction
    {
        #region Public Constants
        [Description("Correction Optional")] Optional = 0,
        [Description("Correction Mandatory")] Mandatory = 1,
        // Other names that callers use.
        CorrectionOptional = Optional,
        CorrectionMandatory = Mandatory

        #endregion
    }

    public enum DataOutputMode
    {
        #region Public Constants
        [Description("Append")] Append = 0,
        [Description("Replace")] Replace = 1,
        /// <summary>
        /// ReplaceAtSN (2) exists only here. Append and Replace have the same values as in
        /// ConversionOutputMode, so a cast between the two enums keeps those names, while 2 has no
        /// ConversionOutputMode name.
        /// </summary>
        [Description("Replace at S/N")]
        ReplaceAtSN = 2,
        #endregion
    }

    /// <summary>
    /// Values rise with severity from Hidden (0) to Error (3), so a numeric test such as severity
    /// &gt;= Warning selects Warning and Error.
    /// </summary>
    public enum DiagnosticSeverity { Hidden = 0, Info = 1, Warning = 2, Error = 3 };


    /// <summary>
    /// The keyword levels use 0 and negative values (Medium 0, Low -1, High -2), so they never
    /// collide with the absolute values 2 to 15. Each absolute member uses its number as both its
    /// value and its description, and no member has the value 1. DM50 is another name for Medium.
    /// </summary>
    public enum DiscriminationMarginKeyword
    {
        //Names
        [Description("Low")] Low = -1,
        [Description("Medium")] Medium = 0,
        [Description("High")] High = -2,

        //Values
        [Description("2")] AbsoluteRead2 = 2,
        [Description("3")] AbsoluteRead3 = 3,
        [Description("4")] AbsoluteRead4 = 4,
        [Description("5")] AbsoluteRead5 = 5,
        [Description("6")] AbsoluteRead6 = 6,
        [Description("7")] AbsoluteRead7 = 7,
        [Description("8")] AbsoluteRead8 = 8,
        [Description("9")] AbsoluteRead9 = 9,
        [Description("10")] AbsoluteRead10 = 10,
        [Description("11")] AbsoluteRead11 = 11,
        [Description("12")] AbsoluteRead12 = 12,
        [Description("13")] AbsoluteRead13 = 13,
        [Description("14")] AbsoluteRead14 = 14,
        [Description("15")] AbsoluteRead15 = 15,
        // Other names that callers use.
        DM50 = Medium
    }

    /// <summary>
    /// LowestValue, BackgroundImageRemoval and Manual reuse the values 1, 2 and 3. They add no
    /// value.
    /// </summary>
    public enum DynamicThresholdType
    {
        #region Public Constants
        [Description("Normal")] Normal = 0,
        [Description("Little/Light Data")] LightOrLittleData = 1,
        [Description("Paper Eliminating w/# of .1 std. dev.")] PaperEliminating = 2,
        [Description("Manual GreyScale-threshold")] ManualGrayscaleThreshold = 3,
        // Other names that callers use.
        LowestValue = LightOrLittleData,
        BackgroundImageRemoval = PaperEliminating,
        Manual = ManualGrayscaleThreshold
        #endregion
    }

    public enum EditCompleteness
    {
        #region Public Constants
        [Description("No Completeness Edit")] NoCompletenessEdit = 0,
        [Description("Left Justified")] LeftJustified = 1,
        [Description("Right Justified")] RightJustified = 2,
        [Description("No Multiple Marks")] NoMultipleMarks = 3,
        [Description("Complete")] Complete = 4,
        [Description("Preslug Edit")] PreslugEdit = 5,
        [Description("Mod 10 Check Digit")] Mod10CheckDigit = 6,
        #endregion
    }

    public enum EditMode
    {
        #region Public Constants

        /// <summary>
        /// The hex values 0x00 to 0x03 are the same as 0 to 3. The alias names declared below reuse
        /// them.
        /// </summary>
        [Description("None")] None = 0x00,
        [Description("Edit normally")] Normal = 0x01,
        [Description("Clear record edit flags")] Clear = 0x02,
        [Description("Edit all records")] RecheckAll = 0x03,
        // Other names that callers use.
        NormalEditing = Normal,
        UnEditAllRecords = Clear,
        ReEditAllRecords = RecheckAll

        #endregion
    }

    public enum EditRuleType
    {
        #region Public Constants
        [Description("No Edit")] NoEdit = 0,
        [Description("Full Edit")] FullEdit = 1,
        [Description("Partial Edit")] PartialEdit = 2,
        [Description("Always Edit")] AlwaysEdit = 3,
        [Description("Graybox Edit")] GrayboxEdit = 4,
        // Other names that callers use.
        Edit = FullEdit,
        Partial = PartialEdit,
        PartialEdits = PartialEdit,
        Always = AlwaysEdit,
        Graybox = GrayboxEdit,
        /// <summary>
        /// CheckSum is the only name in this group with a new value (5), and it has no description.
        /// The other aliases reuse 1 to 4.
        /// </summary>
        CheckSum = 5
        #endregion
    }

    public enum ExcessiveThicknessAllowanceWindow
    {
        #region Public Constants

        /// <summary>
        /// Default is 4 inches
        /// </summary>
        [Description("4 Inch")] Default = 0,
        /// <summary>
        /// OneInch to SevenInches get 1 to 6 from their position, so SevenInches is 6, not 7.
        /// Default (0) shows the same "4 Inch" text as FourInches (4).
        /// </summary>
        [Description("1 Inch")] OneInch,
        [Description("2 Inch")] TwoInches,
        [Description("3 Inch")] ThreeInches,
        [Description("4 Inch")] FourInches,
        [Description("5 Inch")] FiveInches,
        [Description("7 Inch")] SevenInches

        #endregion
    }

    /// <summary>
    /// Each attribute is its own bit, so a field can carry several; for example,
    /// Display|Sticky|Archived is 2+8+16 = 26. InPlaceDisplay and StickyFromPreviousRecord add no
    /// bits.
    /// </summary>
    [Flags]
    public enum FieldAttributes
    {
        #region Public Constants
        [Description("None")] None = 0,
        [Description("Preslug")] PreSlugResolution = 1,
        [Description("Display")] Display = 2,
        [Description("Print")] PrintContentsOnForm = 4,
        [Description("Sticky")] Sticky = 8,
        [Description("Archived")] Archived = 16,
        [Description("Part.Archived")] PartArchived = 32,
        // Other names that callers use.
        InPlaceDisplay = Display,
        StickyFromPreviousRecord = Sticky
        #endregion
    }

    /// <summary>
    /// The values in use are 0 to 6 and 8 to 10, and no member has the value 7. Questionnaire,
    /// ResponseBlock and Demographic reuse 3, 4 and 5, so converting 3 back to a name may give
    /// OneDigitItem, OneDigitResponse or Questionnaire.
    /// </summary>
    public enum FieldType
    {
        #region Public Constants
        [Description("Alphanumeric")] Alphanumeric = 0,
        [Description("Numeric")] Numeric = 1,
        [Description("Date")] Date = 2,
        [Description("1 digit item")] OneDigitItem = 3,
        [Description("2 digit item")] TwoDigitItem = 4,
        [Description("Reserved")] Header = 5,
        // Other names that callers use.
        AlphaNumeric = Alphanumeric,
        OneDigitResponse = OneDigitItem,
        AlphabeticNoSpace = 6,
        Demographic = Header,
        Image = 8,
        PositionalChar = 9,
        PositionalNumeric = 10,
        Questionnaire = OneDigitItem,
        ResponseBlock = TwoDigitItem
        #endregion
    }

    public enum FillMethod
    {
        #region Public Constants
        [Description("Machine Font")] Default = 0,
        [Description("OCR-A")] OCRA = 1,
        [Description("OCR-B")] OCRB = 2,
        [Description("MICR")] MICR = 3,
        [Description("Hand Print Numbers")] HandPrintedNumbers = 4,
        [Description("Hand Print Numbers and Text")] HandPrintedNumbersAndText = 5,
        // Other names that callers use.
        Ellipse = 6,
        Mark = 7,
        Penumbra = 8
        #endregion
    }

    /// <summary>
    /// The whole type is hidden from IntelliSense but remains public and usable.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public enum FillType
    {
        #region Public Constants
        [Description("Spaces")] Spaces = 0,
        [Description("Zero")] Zero = 1,
        #endregion
    }

    /// <summary>
    /// Each character class is one bit. All is its own bit (64) rather than the union of the
    /// others, so (Filter.All &amp; Filter.Digit) is 0.
    /// </summary>
    [Flags]
    public enum Filter
    {
        #region Public Constants
        [Description("Default")] None = 0,
        [Description("Digits")] Digit = 1,
        [Description("Letters - Upper Case")] UpperCase = 2,
        [Description("Letters - Lower Case")] LowerCase = 4,
        [Description("Punctuation")] Punctuation = 8,
        [Description("Special")] Miscellaneous = 16,
        [Description("Custom")] Plus = 32,
        [Description("All")] All = 64,
        [Description("Alpha")] Alpha = 128,
        [Description("Numbers")] Numbers = 256,
        [Description("OCRA")] OCRA = 512,
        /// <summary>
        /// UserDictionary keeps bit 1024 but is hidden and obsolete. Custom, declared below, equals
        /// Plus (32).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Description("User Dictionary"), Obsolete("Use Plus for custom characters.")] UserDictionary = 1024,
        // Other names that callers use.
        Custom = Plus
        #endregion
    }

    public enum FormIdMatching
    {
        #region Public Constants
        /// <summary>
        /// Disable, declared below, adds value 3 after Exact (2).
        /// </summary>
        [Description("Normal")] Normal = 0,
        [Description("Enhanced")] Enhanced = 1,
        [Description("Exact")] Exact = 2,
        // Other names that callers use.
        Disable = 3
        #endregion
    }

    public enum FormIdType
    {
        #region Public Constants
        /// <summary>
        /// Form, declared below, is another name for Black (0).
        /// </summary>
        [Description("Black")] Black = 0,
        [Description("White")] White = 1,
            // Other names that callers use.
            Form = Black
        #endregion
        }

    public enum GrayboxResolution
    {
        #region Public Constants
        [Description("Standard")] Standard = 0,
        [Description("Character Recognition")] CharacterRecognition = 1
        #endregion
    }

    public enum HandprintStyle
    {
        #region Public Constants
        [Description("United States")] US = 0,
        [Description("European")] Euro = 1
        #endregion
    }
}
