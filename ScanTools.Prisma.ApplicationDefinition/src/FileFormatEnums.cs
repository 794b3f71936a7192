using System;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	//DO NOT modify enums below this point.

	#region Application File Enums

	//scItem.h
	//Sequence Reset Period Flags
	[Flags]
	public enum SequenceResetOptions : int
	{
		/// <summary>
		/// Values are bit flags and can be combined. None is zero, so a test like (value &amp;
		/// None) is always zero; compare to None with equality instead.
		/// </summary>
		[System.ComponentModel.Description("None")]
		None = 0,

		/// <summary>
		/// Never is a separate bit, not the absence of bits, so Never combined with Day is a
		/// representable value even though the two read as contradictory.
		/// </summary>
		[System.ComponentModel.Description("Never")]
		Never = 0x0001,

		[System.ComponentModel.Description("Daily")]
		Day = 0x0002,

		[System.ComponentModel.Description("Weekly")]
		Week = 0x0004,

		[System.ComponentModel.Description("Monthly")]
		Month = 0x0008
	}

	//scitem.h
	[Flags]
	public enum TransportPrintingOptions : int
	{
		[System.ComponentModel.Description("None")]
		None = 0,

		[System.ComponentModel.Description("Serial")]
		Serial = 0x0001,

		[System.ComponentModel.Description("Batch")]
		Batch = 0x0002,

		[System.ComponentModel.Description("Date")]
		Date = 0x0004,

		[System.ComponentModel.Description("Run number")]
		Run = 0x0008,

		[System.ComponentModel.Description("Four Character Year")]
		FourYear = 0x0010,

		[System.ComponentModel.Description("Offset edit printing")]
		Offset = 0x0020,
		// Other names that callers use.
		SerialNumber = Serial,
		BatchNumber = Batch,
		RunNumber = Run,
		Date4 = Date | FourYear
	}

	//scItem.h
	public enum PrintType
	{
		[System.ComponentModel.Description("Hand print")]
		HandPrint = 0,	//SC_PRINT_TYPE_HAND

		[System.ComponentModel.Description("Machine Print")]
		MachinePrint = 1,	//SC_PRINT_TYPE_MACHINE

		[System.ComponentModel.Description("Mixed Print")]
		EitherPrint = 2,	//SC_PRINT_TYPE_EITHER
		// Other names that callers use.
		Hand = HandPrint,
		Machine = MachinePrint
	}

	//scitem.h
	public enum Justification
	{
		[System.ComponentModel.Description("Left")]
		Left = 0, //SC_JUST_LEFT

		[System.ComponentModel.Description("Right")]
		Right = 1 //SC_JUST_RIGHT
	}

	//scitem.h
	public enum ReplacementCharacter
	{
		[System.ComponentModel.Description("<space>")]
		Space = 0,		//SC_REPLACE_SPACE

		[System.ComponentModel.Description("*")]
		Asterisk = 1,	//SC_REPLACE_ASTERISK
		// Other names that callers use.
		QuestionMark = 2
	}

	//scitem.h
	public enum OutputFormatType
	{
		[System.ComponentModel.Description("Delimited ASCII")]
		DelimitedAscii = 0,		//BATCH_OF_DELIM_OUTPUT_FORMAT

		[System.ComponentModel.Description("Fixed")]
		Fixed = 1,		//BATCH_OF_FIX_OUTPUT_FORMAT

		[System.ComponentModel.Description("SPSS for Windows")]
		SpssForWindows = 2,	//BATCH_OF_SPSS_OUTPUT_FORMAT

		[System.ComponentModel.Description("DOSSIER")]
		Dossier = 3,	//BATCH_OF_DOSSIER_OUTPUT_FORMAT

		[System.ComponentModel.Description("IBM 3881")]
		Ibm3881 = 4,	//BATCH_OF_3881_OUTPUT_FORMAT
		// Other names that callers use.
		Spss = SpssForWindows
	}

	//scitem.h
	public enum OutputExtensionType
	{
		[System.ComponentModel.Description(".dlm")]
		Dlm = 0,	//SC_OUTPUT_EXT_DLM				

		[System.ComponentModel.Description(".txt")]
		Txt = 1,	//SC_OUTPUT_EXT_TXT

		[System.ComponentModel.Description(".csv")]
		Csv = 2	//SC_OUTPUT_EXT_CSV	
	}

	//scitem.h
	public enum StackerOption
	{
		[System.ComponentModel.Description("No Command")]
		NoCommand = 0,	//TEMPLATE_ACTION_NONE

		[System.ComponentModel.Description("Go unless edit overrides")]
		GoUnlessEditOverride = 1,	//TEMPLATE_ACTION_GOOD

		[System.ComponentModel.Description("Unconditional stack")]
		Unconditional = 2,	//TEMPLATE_ACTION_BAD
		// Other names that callers use.
		DefaultStacker = NoCommand,
		EditProfileMayOverride = GoUnlessEditOverride,
		RequiredNoEditProfile = Unconditional
	}

	//scitem.h
	public enum Stacker
	{
		[System.ComponentModel.Description("Output Stacker")]
		Output = 0,		//OUTPUT_STACKER

		[System.ComponentModel.Description("Primary Select Stacker")]
		PrimarySelect = 1,		//STACKER1

		[System.ComponentModel.Description("Secondary Select Stacker")]
		SecondarySelect = 2,		//STACKER2
		
		[System.ComponentModel.Description("Output Stacker 1")]
		Output1 = 3,
		
		[System.ComponentModel.Description("Output Stacker 2")]
		Output2 = 4,
		// Other names that callers use.
		OutputStacker = Output,
		PrimarySelectStacker = PrimarySelect,
		SecondarySelectStacker = SecondarySelect
	}

	//scitem.h
	public enum ScannerActionOnFailure
	{
		[System.ComponentModel.Description("No Scanner Action")]
		NoAction = 0,						//NO_SCAN_ACTION					

		[System.ComponentModel.Description("Stop Scanner")]
		StopScanner = 1,					//STOP_SCANNER

		[System.ComponentModel.Description("Send to Primary Select Stacker and Stop ")]
		SelectPrimaryStackerAndStop = 2,	//SELECT_1_STOP_SCANNER

		[System.ComponentModel.Description("Send Document to Secondary Select Stacker (OpScan 16 and 21 scanners only)")]
		SelectSecondaryStackerAndStop = 3,	//SELECT_2_STOP_SCANNER

		[System.ComponentModel.Description("Send Document to Primary Select Stacker")]
		SelectPrimaryStacker = 4,			//SELECT_1

		[System.ComponentModel.Description("Send Document to Secondary Select Stacker (OpScan 16 and 21 scanners only)")]
		SelectSecondaryStacker = 5,			//SELECT_2
		// Other names that callers use.
		Stop = StopScanner
	}

	//scitem.h
	public enum ProgramActionOnFailure
	{
		[System.ComponentModel.Description("No Program Action")]
		NoAction = 0,			//NO_PROGRAM_ACTION		

		[System.ComponentModel.Description("Clip field/Flag record")]
		ClipFieldOrFlagRecord = 1,		//CLIP_FIELD_OR_FLAG_REC	

		[System.ComponentModel.Description("Reject record")]
		RejectDocument = 2,		//REJECT_RECORD			

		[System.ComponentModel.Description("Require Key Entry")]
		RequireKeyEntry = 3,		//REWORK_REQ_KEY_ENTRY
		// Other names that callers use.
		Fail = 4
	}

	//scitem.h
	//NOTE: set list order to match file value order
	public enum MarkThresholdKeyword
	{
		/// <summary>
		/// Declaration order is kept to match the order of values in the file, not numeric order.
		/// Light and Dark are negative keyword levels, while 3 to 10 are absolute levels, so the
		/// range is -2 to 10 with 1 and 2 unused.
		/// </summary>
		[System.ComponentModel.Description("Normal")]
		Normal = 0,		//SC_CR_NORMAL 

		[System.ComponentModel.Description("Light")]
		Light = -1,		//SC_CR_LIGHT

		[System.ComponentModel.Description("Dark")]
		Dark = -2,		//SC_CR_DARK

		[System.ComponentModel.Description("3")]
		AbsoluteRead3 = 3,		//SC_CR_3_268

		[System.ComponentModel.Description("4")]
		AbsoluteRead4 = 4,       //SC_CR_4_536

		[System.ComponentModel.Description("5")]
		AbsoluteRead5 = 5,       //SC_CR_5_804

		[System.ComponentModel.Description("6")]
		AbsoluteRead6 = 6,      //SC_CR_6_072

		[System.ComponentModel.Description("7")]
		AbsoluteRead7 = 7,      //SC_CR_7_340

		[System.ComponentModel.Description("8")]
		AbsoluteRead8 = 8,      //SC_CR_8_608

		[System.ComponentModel.Description("9")]
		AbsoluteRead9 = 9,      //SC_CR_9_876

		/// <summary>
		/// AbsoluteRead10 keeps the number 10 even though its description and the neighbouring
		/// values follow a different pattern; the integer is what gets stored, so it must not
		/// change.
		/// </summary>
		[System.ComponentModel.Description("10")]
		AbsoluteRead10 = 10,	//SC_CR_11
		// Other names that callers use.
		Mark = Normal
	}

	//scitem.h
	public enum MarkStyle
	{
		[System.ComponentModel.Description("Bubble")]
		Bubble = 0,   //SC_BUBBLE			

		[System.ComponentModel.Description("Check box")]
		CheckBox = 1,   //SC_CHECKBOX		

		/// <summary>
		/// There is no member with value 2; a stored 2 still casts to MarkStyle but matches no
		/// named member and has no description.
		/// </summary>
		[System.ComponentModel.Description("Tick mark")]
		TickMark = 3,		//SC_TICKMARK		

		/// <summary>
		/// NotBuilt is 205 rather than the next value, so code that loops from 0 to the highest
		/// member, or sizes an array by it, would cover far more values than the four defined.
		/// </summary>
		[System.ComponentModel.Description("Mark not built")]
		NotBuilt = 205,	//SC_MARKNOTBUILT
		// Other names that callers use.
		Default = Bubble,
		Vertical = 4
	}

	//scitem.h
	public enum MarkResponseStyle
	{
		[System.ComponentModel.Description("Single Response Per Mark")]
		SingleResponsePerMark = 0,	// Requires SC_STANDARD_READ flag

		[System.ComponentModel.Description("Mark All That Apply")]
		MarkAllThatApply = 1,	// Requires SC_KEY_FIELD flag

		/// <summary>
		/// Only takes effect when the destination field is a smart field; otherwise the result is
		/// the same as MarkAllThatApply.
		/// </summary>
		[System.ComponentModel.Description("Mark All That Apply - Left Justified")]
		MarkAllThatApplyLeftJustified = 2, // Same as mark all that apply, except that the resulting mark string is left-justified in the destination field (value ignored if destination field is not an SC_SMART_FIELD)

		/// <summary>
		/// The export is the sum of the nominal values of every response read in the field. For
		/// example, responses worth 2 and 5 export 7.
		/// </summary>
		[System.ComponentModel.Description("Summation")]
		Summation = 3,  //	Requires SC_KEY_FIELD and SC_SCORABLE_FIELD flags; exports a decimal number representing the sum of the nominal values for each response encountered in the read field (value ignored and forced to NK otherwise)
		// Other names that callers use.
		Conventional = SingleResponsePerMark,
		SingleMarkPerResponse = SingleResponsePerMark,
		MarkAll = MarkAllThatApply,
		LeftJustifiedMarkAll = MarkAllThatApplyLeftJustified,
		MarkAllThatApplyLeftJustify = MarkAllThatApplyLeftJustified,
		SummationMark = Summation,
		MarkAllThatApplyFullRange = 4,
		SummationChecking = 5
	}

	//scitem.h
	public enum MarkResponseElementOrientation
	{
		[System.ComponentModel.Description("Vertical")]
		CellColumn = 0, //SC_CELL_COLUMN

		[System.ComponentModel.Description("Horizontal")]
		TimingLine = 1, //SC_TIMING_LINE
		// Other names that callers use.
		ColumnFirst = TimingLine,
		ChoicesPerElement = TimingLine,
		TimingLineFirst = CellColumn,
		Row = CellColumn,
		Transposed = CellColumn
	}

	//scitem.h
	public enum SkewDegree
	{
		[System.ComponentModel.Description("5")]
		Degree5 = 0, //SC_CR_SKEW_5

		[System.ComponentModel.Description("13")]
		Degree13 = 1, //SC_CR_SKEW_13

		[System.ComponentModel.Description("21")]
		Degree21 = 2, //SC_CR_SKEW_21

		[System.ComponentModel.Description("29")]
		Degree29 = 3, //SC_CR_SKEW_29

		[System.ComponentModel.Description("37")]
		Degree37 = 4, //SC_CR_SKEW_37

		[System.ComponentModel.Description("45")]
		Degree45 = 5, //SC_CR_SKEW_45
		// Other names that callers use.
		None = 6,
		none = None
	}

	//scitem.h
	public enum ReadParametersControlAtScanTime
	{
		[System.ComponentModel.Description("None")]
		None = 0,					//SC_CR_PREAMBLE

		[System.ComponentModel.Description("Keyword")]
		KeywordLevel = 1,			//SC_CR_KEYWORD

		[System.ComponentModel.Description("Absolute")]
		AbsoluteLevel = 2		//SC_CR_SYSTEM_PREAMBLE
	}

	//scitem.h
	public enum ScanResolution
	{
		[System.ComponentModel.Description("240x120")]
		Dpi240x120 = 0,	//SC_ITEM_SCAN_RES_240_120

		/// <summary>
		/// The description says 240x240, while the trailing note names a different second figure.
		/// The stored value 1 is what counts, so keep the number as it is.
		/// </summary>
		[System.ComponentModel.Description("240x240")]
		Dpi240x240 = 1,	//SC_ITEM_SCAN_RES_240_100

		[System.ComponentModel.Description("200x200")]
		Dpi200x200 = 2,	//SC_ITEM_SCAN_RES_200_200 ?

		[System.ComponentModel.Description("300x300")]
		Dpi300x300 = 3,	//SC_ITEM_SCAN_RES_300_300 ?

		[System.ComponentModel.Description("600x600")]
		Dpi600x600 = 4,		//SC_ITEM_SCAN_RES_600_600
		// Other names that callers use.
		DPI200 = Dpi200x200
	}

	/// <summary>
	/// The descriptions are 1 and 2, while the stored values are 0 and 1; convert only through the
	/// enum, never by doing arithmetic on the display text.
	/// </summary>
	public enum SideOfSheet
	{
		[System.ComponentModel.Description("1")]
		Front = 0,
		[System.ComponentModel.Description("2")]
		Back = 1
	}

	#endregion

	#region Image File Enums

	public enum ImageFileType
	{
		[System.ComponentModel.Description("TIFF(*.tif)")]
		Tiff = 0,	//SC_TIFF_FILE_FORMAT

		[System.ComponentModel.Description("JPEG(*.jpg)")]
		Jpeg = 1,	//SC_JPEG_JFIF_FILE_FORMAT

		[System.ComponentModel.Description("JPEG2000(*.jp2)")]
		Jpeg2k = 2,	//SC_JPEG2000_FILE_FORMAT

		[System.ComponentModel.Description("PDF(*.pdf)")]
		PDF = 3,		//SC_PDF_FILE_FORMAT

		[System.ComponentModel.Description("PNG(*.png)")]
		PNG = 4,		//SC_PNG_FILE_FORMAT

		[System.ComponentModel.Description("PSD(*.psd)")]
		PSD = 5,		//SC_PSD_FILE_FORMAT

		[System.ComponentModel.Description("BMP(*.bmp)")]
		BMP = 6,		//SC_BMP_FILE_FORMAT

		[System.ComponentModel.Description("GIF(*.gif)")]
		GIF = 7,		//SC_GIF_FILE_FORMAT
		// Other names that callers use.
		Jpeg2000 = Jpeg2k,
		J2k = Jpeg2k,
		Pdf = PDF,
		Png = PNG,
		Psd = PSD,
		Bmp = BMP,
		Gif = GIF,
		Ping = PNG
	}

	public enum ImageScaling
	{
		[System.ComponentModel.Description("None (Scanning Resolution)")]
		None = 0,

		[System.ComponentModel.Description("100 DPI")]
		Dpi100 = 1,

		[System.ComponentModel.Description("120 DPI")]
		Dpi120 = 2,

		[System.ComponentModel.Description("200 DPI")]
		Dpi200 = 3,

		[System.ComponentModel.Description("240 DPI")]
		Dpi240 = 4,

		[System.ComponentModel.Description("300 DPI")]
		Dpi300 = 5,

		[System.ComponentModel.Description("400 DPI")]
		Dpi400 = 6,

		[System.ComponentModel.Description("600 DPI")]
		Dpi600 = 7,
		// Other names that callers use.
		OriginalOutputResolution = None
	}

	//scPersistImages.h
	public enum ImageBitDepth
	{
		//NOTE: These items are defined in the .h file but not in ImageEdit but _1_BIT_BITONE appears in ImageEdit to make it differnet from identical item in scItem.h group.
		[System.ComponentModel.Description("24bit - 16M Colors")]
		TwentyFourBitColor = 0,	// SC_24_BIT_COLOR

		[System.ComponentModel.Description("8bit - 256 Colors")]
		EightBitColor = 1,		// SC_8_BIT_COLOR

		[System.ComponentModel.Description("8bit - 256 Grays")]
		EightBitGray = 2,		// SC_8_BIT_GRAY

		[System.ComponentModel.Description("4bit - 16 Colors")]
		FourBitColor = 3,			// SC_4_BIT_COLOR

		[System.ComponentModel.Description("4bit - 16 Grays")]
		FourBitGray = 4,		// SC_4_BIT_GRAY

		[System.ComponentModel.Description("1bit - Bitone")]
		Bitone = 5,		// SC_1_BIT_BITONE

		/// <summary>
		/// NoChange means the image keeps its captured depth with no conversion, so it is not
		/// itself a bit depth.
		/// </summary>
		[System.ComponentModel.Description("No change.")]
		NoChange = 6,		// SC_IMAGE_DEPTH_NO_CHANGE	[ND 16334] Support for No Image Format Conversion / Compression
		// Other names that callers use.
		Color24Bit = TwentyFourBitColor,
		Color256 = EightBitColor,
		Color8Bit = EightBitColor,
		Gray256 = EightBitGray,
		Gray8Bit = EightBitGray,
		Color16 = FourBitColor,
		Color4Bit = FourBitColor,
		Gray16 = FourBitGray,
		Gray4Bit = FourBitGray,
		Bitonal = Bitone,
		BlackWhite = Bitone,
		BlackAndWhite = Bitone,
		Default = NoChange
	}

	//scPersistImages.h
	public enum ImageCompression
	{
		[System.ComponentModel.Description("PackBits (RLE)")]
		Packbits = 0,  //SC_PACKBITS

		[System.ComponentModel.Description("LZW")]
		LZW = 1,       //SC_LZW

		[System.ComponentModel.Description("CCITT G3 Fax")]
		CCITT_G3 = 2,  //SC_CCITT_G3

		[System.ComponentModel.Description("CCITT G4 Fax")]
		CCITT_G4 = 3,  //SC_CCITT_G4

		[System.ComponentModel.Description("JPEG 4:4:4")]
		JPEG444 = 4,   //SC_JPEG_444

		[System.ComponentModel.Description("JPEG File Interchange Format, 4:2:2")]
		JPEG422 = 5,    //SC_JPEG_422

		/// <summary>
		/// JBIG2 is hidden from editor member lists, but 6 is still a defined value and can arrive
		/// from a stored file.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.ComponentModel.Description("JBIG2 - Unsupported. Do NOT use.")]
		JBIG2 = 6,		//SC_JBIG2 (UNSUPPORTED)

		/// <summary>
		/// None is 999, not 7, so a compression value cannot be used as an array index or checked
		/// against a contiguous range.
		/// </summary>
		[System.ComponentModel.Description("None")]
		None = 999,	//SC_COMPRESSION_NONE
		// Other names that callers use.
		PACKBITS = Packbits,
		G3 = CCITT_G3,
		G4 = CCITT_G4,
		CCITTGroup4 = CCITT_G4,
		UNCOMPRESSED = None
	}

	//scPersistImages.h
	public enum ImageCompressionLevel
	{
		[System.ComponentModel.Description("Lossless")]
		LossLess = 0,	//SC_LLL

		[System.ComponentModel.Description("Low Compression")]
		Low = 1,		//SC_LC

		[System.ComponentModel.Description("Medium Compression")]
		Medium = 2,		//SC_MC

		[System.ComponentModel.Description("High Compression")]
		High = 3,		//SC_HC

		/// <summary>
		/// None here is 4. It is a different member from ImageCompression.None, which is 999, so
		/// the two cannot be mapped to each other by number.
		/// </summary>
		[System.ComponentModel.Description("None (No Compression)")]
		None = 4,		//SC_NO_COMPRESSION
		// Other names that callers use.
		TIFF = LossLess
	}

	//scPersistImages.h
	//[ND 16247] Support for optional 7.5" sheet length.
	public enum ThicknessSheetLength
	{
		[System.ComponentModel.Description("7 inch Sheet")]
		SevenInches = 0, //SC_7_INCH_SHEET

		[System.ComponentModel.Description("7.5 inch Sheet")]
		SevenPointFiveInches = 1,  //SC_7_5_INCH_SHEET

		[System.ComponentModel.Description("8 inch Sheet")]
		EightInches = 2,  //SC_8_INCH_SHEET

		[System.ComponentModel.Description("8.5 inch Sheet")]
		EightPointFiveInches = 3,  //SC_8_5_INCH_SHEET

		[System.ComponentModel.Description("9 inch Sheet")]
		NineInches = 4,  //SC_9_INCH_SHEET

		/// <summary>
		/// The highest value is open-ended: any sheet of 10 inches or more uses 5.
		/// </summary>
		[System.ComponentModel.Description("10 inch Or Longer Sheet")]
		TenInchesOrLonger = 5,  ////SC_10_INCH_OR_LONGER_SHEET
		// Other names that callers use.
		Length12 = TenInchesOrLonger
	}
	#endregion
	#region Mark Mode Enums

	// NOTE: Any items not represented in the file should be excluded.
	//scitem.h
	public enum KeyDataOutputMode
	{
		[System.ComponentModel.Description("Never store key data in output file")]
		Never = 0,			//NEVER_STORE_KEYS  

		[System.ComponentModel.Description("Always store key data in output file")]
		Always = 1,			//ALWAYS_STORE_KEYS 

		[System.ComponentModel.Description("Store keys only in new data files, i. e. not when appending")]
		NewFiles = 2		//NEW_FILES_KEYS 
	}

	#endregion

	#region Scan Mode Enums

	/// <summary>
	/// The hybrid and pixel units follow the plain world units as 3 to 6. Since these integers are
	/// stored, any new unit has to be added after 6.
	/// </summary>
	public enum UnitOfMeasure
	{
		[System.ComponentModel.Description("Cell and Timing marks")]
		CellAndTimingMarks = 0,

		[System.ComponentModel.Description(".001\"")]
		World001Inches = 1,

		[System.ComponentModel.Description(".01mm")]
		World01MM = 2,

		[System.ComponentModel.Description("H .001\"")]
		HybridWorld001Inches = 3,

		[System.ComponentModel.Description("H .01mm")]
		HybridWorld01MM = 4,

		[System.ComponentModel.Description("Sheet-relative pixels")]
		SheetPixels = 5,

		[System.ComponentModel.Description("Buffer-relative pixels")]
		BufferPixels = 6,
		// Other names that callers use.
		Cell = CellAndTimingMarks,
		CellAndTimingMark = CellAndTimingMarks,
		CellLine = CellAndTimingMarks,
		OMR = CellAndTimingMarks,
		Inches001 = World001Inches,
		ThousandthsOfAnInch = World001Inches,
		OnHundredthsOfAMillimeter = World01MM,
		OffsetFrom001Inch = HybridWorld001Inches,
		OffsetFrom01mm = HybridWorld01MM,
		Pixels = SheetPixels,
		CalibratedCellLine = 7,
		CalibratedCellColumn = 8,
		_11000InchOMR = 9,
		thirteen_hundredths_inch = 10
	}

	public enum ReadCellSpacing
	{
		[System.ComponentModel.Description(".166 OMR From Image")]
		SixToInch166 = 0,	//SC_VAL_6_BYTE_CELLS	SC_DOT_VARIATION	
		[System.ComponentModel.Description(".200 OMR From Image")]
		FiveToInch200 = 1,	//SC_VAL_5_BYTE_CELLS	SC_DOT_VARIATION	
		/// <summary>
		/// The offset spacings, 2 and 6, use the big-dot reading variant, while the others use dot
		/// variation.
		/// </summary>
		[System.ComponentModel.Description("Offset .200 OMR From Image")]

		Offset200 = 2,	//SC_VAL_5_6TH_SPACING	SC_BIG_DOT			
		[System.ComponentModel.Description(".200 Line Read spacing")]

		LineRead200 = 3,	//SC_LINEREAD_200		SC_DOT_VARIATION	
		[System.ComponentModel.Description(".300 Line Read OMR From Image")]

		LineRead300 = 4,	//SC_LINEREAD_300		SC_DOT_VARIATION	
		[System.ComponentModel.Description(".166 (48 cell) OMR From Image")]

		SixToInch166With48Cell = 5,	//SC_VAL_48_CELL		SC_DOT_VARIATION	
		[System.ComponentModel.Description("Offset .200 (41 cell) OMR From Image")]

		Offset200With41Cell = 6,		//SC_VAL_5_6TH_SPACING	SC_BIG_DOT_41_CELL
		// Other names that callers use.
		Normal = SixToInch166,
		SixTenBasic = SixToInch166,
		Extended = 7
	}

	/// <summary>
	/// Combinable flags, so a scanner can stop on any mix of litho, system and thickness errors;
	/// None means it never stops for these reasons.
	/// </summary>
	[Flags]
	public enum StopScannerOptions
	{
		[System.ComponentModel.Description("None")]
		None = 0,

		[System.ComponentModel.Description("Stop on litho errors")]
		Litho = 0x0001,

		[System.ComponentModel.Description("Stop on system errors")]
		System = 0x0002,

		[System.ComponentModel.Description("Stop on thickness errors")]
		Thickness = 0x0004,
		// Other names that callers use.
		LithocodeErrors = Litho,
		HardwareErrors = System,
		ThicknessErrors = Thickness
	}
	#endregion

	#region NCS Header Fields

	//taken from old SS_GDP.H
	public enum NCSHeaderFields
	{       //				scitem.file_header_item field source
		[System.ComponentModel.Description("Application Number")]
		ApplicationNumber = 0,		//SC_FH_APPLICATION_NUMBER
		[System.ComponentModel.Description("Serial Number")]
		SerialNumber = 1,		//SC_FH_SERIAL_NUMBER		
		[System.ComponentModel.Description("Batch Number")]
		BatchNumber = 2,		//SC_FH_BATCH_NUMBER		
		[System.ComponentModel.Description("Date Scanned")]
		DateScanned = 3,		//SC_FH_DATE_C_YY_H_MM_L	
		[System.ComponentModel.Description("Document Number")]
		DocumentNumber = 4,		//SC_FH_DOCUMENT_NUMBER		
		[System.ComponentModel.Description("Edit Status")]
		EditStatus = 5,		//SC_FH_EDIT_STATUS1		
		[System.ComponentModel.Description("Altered Since Scanned")]
		AlteredSinceScanned = 6,		//SC_FH_ALTERED_SINCE_SCANNED	
		[System.ComponentModel.Description("Grid Error Flag")]
		GridErrorFlag = 7,		//SC_FH_GRID_ERR_FLAG H1		
		[System.ComponentModel.Description("Mark Threshold")]
		MarkThreshold = 8,		//SC_FH_MARK_THRESHOLD HEX7	
		[System.ComponentModel.Description("Mark Discrimination")]
		MarkDiscrimination = 9,		//SC_FH_MARK_DISCRIMS	L2	
		[System.ComponentModel.Description("Scanning Release Level")]
		ScanningReleaseLevel = 10,	//SC_FH_SCAN_REL_LEVEL L2	
		/// <summary>
		/// Reserved entries hold places in the header field sequence so that the fields after them
		/// keep their numbers; removing one would shift every later field.
		/// </summary>
		[System.ComponentModel.Description("Reserved")]
		Reserved29_33 = 11,	//SC_FH_RESERVED29_33 L5		
		[System.ComponentModel.Description("Run Number")]
		RunNumber = 12,	//SC_FH_RUN_NUMBER	L4		
		[System.ComponentModel.Description("Key Record Flag")]
		KeyRecordFlag = 13,	//SC_FH_KEY_REC_FLAG	EL2		
		[System.ComponentModel.Description("Score Status")]
		ScoreStatus = 14,	//SC_FH_SCORE_STATUS1	EL2	
		[System.ComponentModel.Description("Reserved")]
		Reserved37 = 15,	//SC_FH_RESERVED37	EL2	
		[System.ComponentModel.Description("Record Marked Deleted")]
		RecordMarkedDeleted = 16,	//SC_FH_REC_MARKED_DEL EL2	
		[System.ComponentModel.Description("Record Converted")]
		RecordConverted = 17,	//SC_FH_REC_CONVERT	EL2		
		[System.ComponentModel.Description("Reserved")]
		Reserved40 = 18,	//SC_FH_RESERVED40		EL2
		// Other names that callers use.
		CRLF = 19,
		CheckSum = 20,
		OriginalFullFileLength = 21
	}

	/// <summary>
	/// These values are numbered separately from NCSHeaderFields, so equal names do not mean equal
	/// numbers; DayScanned is 4 here, whereas 4 there is DocumentNumber.
	/// </summary>
	public enum LiteralMetaFields
	{
		[System.ComponentModel.Description("Application Number")]
		ApplicationNumber = 0,	//SC_LIT_SCORE_APPLICATION_NUMBER,		//	SC_OUTPUT_RECORD 
		[System.ComponentModel.Description("Serial Number")]
		SerialNumber = 1,	//SC_LIT_SCORE_DOCUMENT_SERIAL_NUMBER,	//
		[System.ComponentModel.Description("Batch Number")]
		BatchNumber = 2,	//SC_LIT_SCORE_BATCH_NUMBER,				//
		[System.ComponentModel.Description("Date Scanned")]
		DateScanned = 3,	//SC_LIT_SCORE_DATE_SCANNED,				//
		[System.ComponentModel.Description("Day Scanned")]
		DayScanned = 4,	//SC_LIT_SCORE_DAY_SCANNED,				//
		[System.ComponentModel.Description("Month Scanned")]
		MonthScanned = 5,	//SC_LIT_SCORE_MONTH_SCANNED,				//
		[System.ComponentModel.Description("Year Scanned")]
		YearScanned = 6,	//SC_LIT_SCORE_YEAR_SCANNED,				//
		[System.ComponentModel.Description("Run Number")]
		RunNumber = 7,		//SC_LIT_SCORE_RUN_NUMBER					//
		// Other names that callers use.
		ImageDate = DateScanned,
		ImageDay = DayScanned,
		ImageMonth = MonthScanned,
		ImageYear = YearScanned,
		TransactionId = 8,
		BookAndSectionNumber = 9,
		ImageOrientation = 10
	}
	#endregion

	#region SS&R Enums

	//scitem.h
	public enum LightSource
	{
		[System.ComponentModel.Description("Infrared (pencil read)")]
		InfraredForPencilRead = 0,	//SC_INFRA_RED_FOR_PENCIL_READ

		[System.ComponentModel.Description("Red(ink read)")]
		RedForInkRead = 1,	//SC_RED_FOR_INK_READ

		[System.ComponentModel.Description("Green (ink read)")]
		GreenForInkRead = 2,	//SC_GREEN_FOR_INK_READ

		[System.ComponentModel.Description("Blue (ink read)")]
		BlueForInkRead = 3,	//SC_BLUE_FOR_INK_READ
		// Other names that callers use.
		Red = RedForInkRead,
		Round1Degree = 4
	}
	#endregion
}
