namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Recognition
{
	#region OCR Enums

	/// <summary>Language family used for OCR.</summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public enum Language
	{
		/// <summary>English family of languages.	</summary>
		[System.ComponentModel.Description("English")]
		English = 0,

		/// <summary>Automatically choose from all supported language's families.	</summary>
		[System.ComponentModel.Description("Auto")]
		Auto = 1
	}

	/// <summary>Performance/acceptance level to use during the OCR process.</summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public enum Performance
	{
		/// <summary>
		/// Ordered from the slowest and most accurate to the fastest; the stored integer, not the
		/// order of the list, is what gets persisted.
		/// </summary>
		[System.ComponentModel.Description("Accurate")]
		Accurate = 0,

		[System.ComponentModel.Description("Balanced")]
		Balanced = 1,

		[System.ComponentModel.Description("Fast")]
		Fast = 2
	}

	/// <summary>Determines the engine to use for OCR.</summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public enum EngineType
	{
		/// <summary>Engine type is unknown.</summary>
		[System.ComponentModel.Description("Unknown")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		Unknown = 0,

		/// <summary>A.C.R. Engine (LEAD Technologies).	</summary>
		[System.ComponentModel.Description("Advanced Character Recognition")]
		Lead = 1
	};

	/// <summary>Quantity of characters that are to be recognized by the OCR engine.</summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public enum AlternatesSupported
	{
		/// <summary>
		/// The value is the number of alternates, from 0 (low) to 3 (maximum); the names are simply
		/// the numbers with a leading underscore.
		/// </summary>
		[System.ComponentModel.Description("_0")]
		_0 = 0,	//Low

		[System.ComponentModel.Description("_1")]
		_1 = 1,

		[System.ComponentModel.Description("_2")]
		_2 = 2,

		[System.ComponentModel.Description("_3")]
		_3 = 3 //Maximum
	}

	/// <summary>Determines the clockwise rotation of the OCR zone.</summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public enum Rotation
	{
		/// <summary>
		/// The stored value counts clockwise quarter turns, so the angle is the value times 90; for
		/// example, 3 gives 270 degrees.
		/// </summary>
		_0 = 0,		// == None
		_90 = 1,	// == Auto == SC_RESULTS_ROTATE_90
		/// <summary>
		/// Only 0 and 1 have an image-editing counterpart, so 180 and 270 cannot be converted to it
		/// directly.
		/// </summary>
		_180 = 2,	// no ImageEdit enum equiv
		_270 = 3	// no ImageEdit enum equiv
	}
	#endregion
	#region OMR Enums
	/// <summary>OCR Zone types.</summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public enum ZoneType
	{
		/// <summary>
		/// FlowText is 0 here, but it is not interchangeable with the other flow-text constant that
		/// also has the value 0.
		/// </summary>
		[System.ComponentModel.Description("FlowText")]
		FlowText = 0,	//SC_FLOW_TEXT_OCR ... notably NOT like SC_FLOW_TEXT (0)

		[System.ComponentModel.Description("Table")]
		Table = 1,	//SC_TABLE			

		[System.ComponentModel.Description("Graphic")]
		Graphic = 2,	//SC_GRAPHIC		

		[System.ComponentModel.Description("Auto")]
		Auto = 3,	//SC_AUTO_ZONE_ORIENTATION

		/// <summary>
		/// The three text-direction zones from 4 to 6 have no counterpart in the underlying
		/// constants.
		/// </summary>
		[System.ComponentModel.Description("VerticalText")]
		VerticalText = 4,	//N/A

		[System.ComponentModel.Description("LeftText")]
		LeftText = 5,	//N/A

		[System.ComponentModel.Description("RightText")]
		RightText = 6	//N/A
	}

	// OMR - No item for anything other than 72 dpi conversion
	/// <summary>How to convert grey to bitone for OCR.</summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public enum BitoneConversionType
	{
		/// <summary>
		/// Both members share the same description text, so a list built from descriptions cannot
		/// tell them apart; select them by value.
		/// </summary>
		[System.ComponentModel.Description("Mixed Print")]
		Adaptive = 0, //produces the best OCR results

		[System.ComponentModel.Description("Mixed Print")]
		Static = 1	//generally produces the best image results
	}
	#endregion
}
