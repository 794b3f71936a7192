/*
 * Holds an application's scanner configuration options, each starting from a default that its
 * DefaultValue attribute repeats. Every setter calls CheckReadOnly before storing and does no
 * other validation, even when the new value equals the old one. AppendDescriptionTo renders most
 * settings as a tab-aligned, multi-line report, using EnumHelper for each enum's description text.
 * ToString and the debugger display summarize only six of the settings.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;


namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Represents the settings that influence how a scanner will configure itself and also how it will obtain and
	/// process an image during a scan.  NOTE: The IQS Settings are also part of these settings, but they are "owned" by 
	/// the associated Application object, which contains an instance of this class.  This is done to separate the
	/// IQS elements for maintenance purposes while we are keeping similar contents in the same area of the application
	/// definition file.  Many scanners include software that optionally overrides portions of these settings.  Both
	/// the involved enumerations and classes are designed to accommodate that possibility.
	/// </summary>
	[
	DebuggerDisplay("ReadCellSpacing={ReadCellSpacing}, ScanResolution={ScanResolution}, LightSource={LightSource}, " +
	 "ClippingLightSource={ClippingLightSource}, ImageCompressionLevel={ImageCompressionLevel}," +
     " EnableScanFlex={EnableScanFlex}")
	]
	public sealed class ImageScannerSettings: ApplicationElement
	{
		internal ImageScannerSettings(Application application) : base(application)
		{
			// This null check runs only after the base constructor has already been given
			// application.
			if (application == null)
			{
				throw new ArgumentNullException("application");
			}

		}


		/// <summary>
		/// Lines come out in a fixed order, each ended by AppendLine, so the text finishes with a
		/// line break. UseOmrFromScanner and the obsolete ThicknessSheetLength are left out of the
		/// report.
		/// </summary>
		internal sealed override void AppendDescriptionTo(StringBuilder desc)
		{
			if (this._LimitBitoneDynamicThresholding == true)
			{
				desc.AppendFormat("\tLimit Bitone Dynamic Threshold: \t\t\t{0}", "Yes");
			}
			else
			{
				desc.AppendFormat("\tLimit Bitone Dynamic Threshold: \t\t\t{0}", "No");
			}

			desc.AppendLine();

			desc.AppendFormat("\tScan Resolution:                \t\t\t{0}", EnumHelper.GetDescription(this._ScanResolution));
			desc.AppendLine();
			desc.AppendFormat("\tOMR Light Source:               \t\t\t{0}", EnumHelper.GetDescription(_LightSource));			
			desc.AppendLine();
			desc.AppendFormat("\tClipping light Source:          \t\t\t{0}", EnumHelper.GetDescription(this._ClippingLightSource));
			desc.AppendLine();
			desc.AppendFormat("\tSIDIF Compression:              \t\t\t{0}", EnumHelper.GetDescription(this._ImageCompression));
			desc.AppendLine();
			
			// The report line is phrased positively, so IgnoreBackSideImage false prints Enabled
			// and true prints Disabled.
			if (_IgnoreBackSideImage == false)
			{
				desc.AppendFormat("\tBack Side Image Processing:     \t\t\t{0}", "Enabled");
			}
			else
			{
				desc.AppendFormat("\tBack Side Image Processing:     \t\t\t{0}", "Disabled");
			}
			
			desc.AppendLine();

			desc.AppendFormat("\tRead cell spacing:              \t\t\t{0}", EnumHelper.GetDescription(this._ReadCellSpacing));
			desc.AppendLine();

			if (this._EnableScanFlex == true)
			{
				desc.AppendFormat("\tScanFlex:     \t\t\t{0}", "Enabled");
			}
			else
			{
				desc.AppendFormat("\tScanFlex:     \t\t\t{0}", "Disabled");
			}
			desc.AppendLine();

			// This line, the two timing mark lines and the two Form ID lines use a deeper two-tab
			// indent than the other entries.
			if (this._EnableMinimumGrayboxes == true)
			{
				desc.AppendFormat("\t\tMinimum Grayboxes:     \t\t\t{0}", "Enabled");
			}
			else
			{
				desc.AppendFormat("\t\tMinimum Grayboxes:     \t\t\t{0}", "Disabled");
			}
			desc.AppendLine();

			if (this._EnableTMHeightAndWidthCheck == true)
			{
				desc.AppendFormat("\t\tTiming Mark Height/Width Checking:     \t\t\t{0}", "Enabled");
			}
			else
			{
				desc.AppendFormat("\t\tTiming Mark Height/Width Checking:     \t\t\t{0}", "Disabled");
			}
			desc.AppendLine();

			if (this._EnableTMSkewCheckAndRepair == true)
			{
				desc.AppendFormat("\t\tTiming Mark Skew Check and Repair:     \t\t\t{0}", "Enabled");
			}
			else
			{
				desc.AppendFormat("\t\tTiming Mark Skew Check and Repair:     \t\t\t{0}", "Disabled");
			}
			desc.AppendLine();

			// AppendLine writes the heading with its own line break, so the two Form ID adjust
			// lines that follow print beneath it.
			desc.AppendLine("\tOMR/Merge Horizontal Adjustment:");			
			if (this._EnableFormIdHorizontalAdjustOnFirstTimingMark == true)
			{
				desc.AppendFormat("\t\tForm ID Adjust Timing Mark 1:     \t\t\t{0}", "Enabled");
			}
			else
			{
				desc.AppendFormat("\t\tForm ID Adjust Timing Mark 1:     \t\t\t{0}", "Disabled");
			}

			desc.AppendLine();
			if (this._EnableFormIdHorizontalAdjustOnLastTimingMark == true)
			{
				desc.AppendFormat("\t\tForm ID Adjust Timing Mark End:     \t\t\t{0}", "Enabled");
			}
			else
			{
				desc.AppendFormat("\t\tForm ID Adjust Timing Mark End:     \t\t\t{0}", "Disabled");
			}

			desc.AppendLine();

			desc.AppendFormat("\tExcessive Thickness Allowance Window:              \t\t\t{0}", EnumHelper.GetDescription(this._ExcessiveThicknessAllowanceWindow));
			desc.AppendLine();
		}

		public sealed override string ToString()
		{
			return string.Format
				("ReadCellSpacing={0}, ScanResolution={1}, LightSource={2}, ClippingLightSource={3}, " +
				"ImageCompressionLevel={4}, EnableScanFlex={5}",
				this._ReadCellSpacing, this._ScanResolution, this._LightSource, this._ClippingLightSource,
				this._ImageCompression, this._EnableScanFlex);
		}
		
		
		/// <summary>
		/// Keep each DefaultValue equal to its field initializer; component model tools compare a
		/// property against this attribute to decide whether it differs from its default.
		/// </summary>
		[DefaultValue(ReadCellSpacing.SixToInch166)]
		public ReadCellSpacing ReadCellSpacing
		{
			get
			{
				return this._ReadCellSpacing;
			}
			set
			{
				CheckReadOnly();
				this._ReadCellSpacing = value;
			}
		}


		/// <summary>
		/// Internal and hidden from editors, so only code in this assembly can set it. It appears
		/// in neither the report nor ToString.
		/// </summary>
		[DefaultValue(false), EditorBrowsable(EditorBrowsableState.Never)]
		internal Boolean UseOmrFromScanner
		{
			get
			{
				return this._UseOmrFromScanner;
			}
			set
			{
				CheckReadOnly();
				this._UseOmrFromScanner = value;
			}
		}


		/// <summary>
		/// Defaults to true, so back side images are ignored unless this is set to false.
		/// </summary>
		[DefaultValue(true)]
		public Boolean IgnoreBackSideImage
		{
			get
			{
				return _IgnoreBackSideImage;
			}
			set
			{
				CheckReadOnly();
				_IgnoreBackSideImage = value;
			}
		}
		
		
		/// <summary>
		/// Besides the report, this value also appears in ToString and the debugger display.
		/// </summary>
		[DefaultValue(false)]
		public Boolean EnableScanFlex
		{
			get
			{
				return this._EnableScanFlex;
			}
			set
			{
				CheckReadOnly();
				this._EnableScanFlex = value;
			}
		}

		[DefaultValue(true)]
		public Boolean EnableMinimumGrayboxes
		{
			get
			{
				return _EnableMinimumGrayboxes;
			}
			set
			{
				CheckReadOnly();
				_EnableMinimumGrayboxes = value;
			}
		}


		[DefaultValue(true)]
		public Boolean EnableTMHeightAndWidthCheck
		{
			get
			{
				return _EnableTMHeightAndWidthCheck;
			}
			set
			{
				CheckReadOnly();
				_EnableTMHeightAndWidthCheck = value;
			}
		}


		[DefaultValue(true)]
		public Boolean EnableTMSkewCheckAndRepair
		{
			get
			{
				return _EnableTMSkewCheckAndRepair;
			}
			set
			{
				CheckReadOnly();
				_EnableTMSkewCheckAndRepair = value;
			}
		}


		/// <summary>
		/// Defaults to the infrared source, matching the field initializer below.
		/// </summary>
		[DefaultValue(LightSource.InfraredForPencilRead)]
		public LightSource LightSource
		{
			get
			{
				return _LightSource;
			}
			set
			{
				CheckReadOnly();
				_LightSource = value;
			}
		}


		[DefaultValue(false)]
		public Boolean EnableFormIdHorizontalAdjustOnFirstTimingMark
		{
			get
			{
				return _EnableFormIdHorizontalAdjustOnFirstTimingMark;
			}
			set
			{
				CheckReadOnly();
				_EnableFormIdHorizontalAdjustOnFirstTimingMark = value;
			}
		}

		
		[DefaultValue(false)]
		public Boolean EnableFormIdHorizontalAdjustOnLastTimingMark
		{
			get
			{
				return _EnableFormIdHorizontalAdjustOnLastTimingMark;
			}
			set
			{
				CheckReadOnly();
				_EnableFormIdHorizontalAdjustOnLastTimingMark = value;
			}
		}


		/// <summary>
		/// This setting is written first in AppendDescriptionTo.
		/// </summary>
		[DefaultValue(false)]
		public Boolean LimitBitoneDynamicThresholding
		{
			get
			{
				return _LimitBitoneDynamicThresholding;
			}
			set
			{
				CheckReadOnly();
				_LimitBitoneDynamicThresholding = value;
			}
		}


		/// <summary>
		/// Shown in the report through EnumHelper's description rather than the enum name, which
		/// ToString uses.
		/// </summary>
		[DefaultValue(ScanResolution.Dpi240x120)]
		public ScanResolution ScanResolution
		{
			get
			{
				return this._ScanResolution;
			}
			set
			{
				CheckReadOnly();
				this._ScanResolution = value;
			}
		}


		[DefaultValue(ClippingLightSource.TrueColor)]
		public ClippingLightSource ClippingLightSource
		{
			get
			{
				return _ClippingLightSource;
			}
			set
			{
				CheckReadOnly();
				_ClippingLightSource = value;
			}
		}


		[DefaultValue(ImageCompressionLevel.Low)]
		public ImageCompressionLevel ImageCompressionLevel
		{
			get
			{
				return _ImageCompression;
			}
			set
			{
				CheckReadOnly();
				_ImageCompression = value;
			}
		}

		/// <summary>
		/// Stored separately from the obsolete ThicknessSheetLength; setting one does not change
		/// the other.
		/// </summary>
		[DefaultValue(ExcessiveThicknessAllowanceWindow.Default)]
		public ExcessiveThicknessAllowanceWindow ExcessiveThicknessAllowanceWindow
		{
			get { return _ExcessiveThicknessAllowanceWindow; }
			set
			{
				CheckReadOnly();
				_ExcessiveThicknessAllowanceWindow = value; 
			}
		}

		/// <summary>
		/// Still readable and writable despite Obsolete; its value lives in its own field and
		/// appears in neither the report nor ToString.
		/// </summary>
		[Obsolete("Use ExcessiveThicknessAllowanceWindow")]
		[DefaultValue(ThicknessSheetLength.EightPointFiveInches)]
		public ThicknessSheetLength ThicknessSheetLength
		{
			get
			{
				return _ThicknessSheetLength;
			}
			set
			{
				CheckReadOnly();
				_ThicknessSheetLength = value;
			}
		}


		/// <summary>
		/// These initializers are the defaults a new instance reports until a setter changes them.
		/// </summary>
		private ReadCellSpacing _ReadCellSpacing = ReadCellSpacing.SixToInch166;
		private Boolean _UseOmrFromScanner = false;
		private Boolean _IgnoreBackSideImage = true;
		private Boolean _EnableScanFlex = false;
		private Boolean _EnableMinimumGrayboxes = true;
		private Boolean _EnableTMHeightAndWidthCheck = true;
		private Boolean _EnableTMSkewCheckAndRepair = true;
		private LightSource _LightSource = LightSource.InfraredForPencilRead;
		private Boolean _EnableFormIdHorizontalAdjustOnFirstTimingMark = false;
		private Boolean _EnableFormIdHorizontalAdjustOnLastTimingMark = false;
		private Boolean _LimitBitoneDynamicThresholding = false;
		private ScanResolution _ScanResolution = ScanResolution.Dpi240x120;
		private ClippingLightSource _ClippingLightSource = ClippingLightSource.TrueColor;
		private ImageCompressionLevel _ImageCompression = ImageCompressionLevel.Low;
		private ThicknessSheetLength _ThicknessSheetLength = ThicknessSheetLength.EightPointFiveInches;
		private ExcessiveThicknessAllowanceWindow _ExcessiveThicknessAllowanceWindow = ExcessiveThicknessAllowanceWindow.Default;
	}
}
