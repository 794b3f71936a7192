/*
 * Holds the runtime default settings of an application definition: the initial data file and
 * profile names, the edit, output and naming modes, the numbering counters, the transport printing
 * and scanner-stop options, and a per-mark-style threshold and discrimination-margin keyword.
 * Every setter validates its input first and then calls the inherited CheckReadOnly before it
 * stores the value. The constructor seeds both mark dictionaries with the Bubble, CheckBox and
 * TickMark styles. The Add, Remove and Clear methods can change those entries, and Validate
 * confirms that all three styles are still present. AppendDescriptionTo renders the settings as a
 * tab-aligned text report, while ToString and the debugger display summarise five of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	/// <summary>
	/// Shows the same five settings as ToString, so the debugger view and the text summary agree.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("EditMode={EditMode}, EnableEditActions={EnableEditActions}, EnableScoreActions={EnableScoreActions}, EnableConversionActions={EnableConversionActions}, EnableArchiveActions={EnableArchiveActions}")]
	public sealed class RuntimeDefaults : ApplicationElement
	{
		#region Public Members

		/// <summary>
		/// Checks only that the keys are present, not which keywords they hold, and extra mark
		/// styles are accepted. Entries can disappear only through the Remove and Clear methods
		/// below, because both dictionaries are private and the constructor fills them.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public sealed override void Validate()
		{
			// make sure all read keywords are present
			if ((_MarkThresholdDictionary.ContainsKey(MarkStyle.Bubble) && _MarkThresholdDictionary.ContainsKey(MarkStyle.CheckBox) && _MarkThresholdDictionary.ContainsKey(MarkStyle.TickMark)) == false)
				throw new InvalidOperationException("All mark thresholds were not found (Bubble, CheckBox, TickMark).");

			// The margin dictionary is checked separately, so the error message names which of the
			// two collections lost an entry.
			if ((_DiscriminationMarginDictionary.ContainsKey(MarkStyle.Bubble) && _DiscriminationMarginDictionary.ContainsKey(MarkStyle.CheckBox) && _DiscriminationMarginDictionary.ContainsKey(MarkStyle.TickMark)) == false)
				throw new InvalidOperationException("All discrimination margins were not found (Bubble, CheckBox, TickMark).");
		}

        /// <summary>
        /// The sequence, serial, batch, run and print-position limits are inclusive upper bounds.
        /// The setters below check values against them and quote them in their error messages, so
        /// changing one changes both the check and the message.
        /// </summary>
        public static readonly int MaxSequenceNumber = 999;
		public static readonly int MaxSerialNumber = 999999;
		public static readonly int MaxBatchNumber = 999;
		public static readonly int MaxRunNumber = 9;
		public static readonly int MaxStartingDate = 11;
		public static readonly int MaxTransportPrintPosition = 63;

		#endregion

		#region Private Members

		/// <summary>
		/// Builds a multi-line report in four sections: default context files, scanning options,
		/// edit options and conversion options. Each row is an AppendFormat followed by AppendLine,
		/// so every row ends with a newline, and the padded labels and tabs keep the values in one
		/// column.
		/// </summary>
		internal sealed override void AppendDescriptionTo(StringBuilder desc)
		{
			desc.AppendLine();
			desc.AppendLine("DEFAULT APPLICATION CONTEXT");
			desc.AppendLine("Initial Context Files");
			desc.AppendFormat("\tData file:         \t\t\t{0}", _DataFileName); desc.AppendLine();
			desc.AppendFormat("\tEdit profile:      \t\t\t{0}", _EditProfile); desc.AppendLine();
			desc.AppendFormat("\tScore profile:     \t\t\t{0}", _ScoreProfile); desc.AppendLine();
			desc.AppendFormat("\tConversion profile:\t\t\t{0}", _ConversionProfile); desc.AppendLine();
            
            desc.AppendLine("Scanning Options");
            // Read through the property, which returns the stored field unchanged, and shown as
            // its enum description beside the data-file column.
            DataOutputMode dataOutputMode = this.DataOutputMode;
            desc.AppendFormat("\tData file:    \t\t\t\t{0} ({1})", DescriptionHelper.ToStringOrCurrentFileBarSelection(string.Empty), EnumHelper.GetDescription(dataOutputMode)); desc.AppendLine();
            
            desc.AppendFormat("\tEdit profile:      \t\t\t{0}", DescriptionHelper.ToStringOrCurrentFileBarSelection(string.Empty)); desc.AppendLine();
            
            desc.AppendFormat("\tScore profile:     \t\t\t{0}", DescriptionHelper.ToStringOrCurrentFileBarSelection(string.Empty)); desc.AppendLine();
            
            desc.AppendFormat("\tConversion profile:\t\t\t{0}", DescriptionHelper.ToStringOrCurrentFileBarSelection(string.Empty)); desc.AppendLine();
            
            // A true ConvReplaceExistingFiles becomes Replace and false becomes Append, so the
            // report shows an output mode instead of a raw boolean.
            ConversionOutputMode convOutputMode;
            if (ConvReplaceExistingFiles)
                convOutputMode = ConversionOutputMode.Replace;
            else
                convOutputMode = ConversionOutputMode.Append;

            var convOutputFileName = _ConvOutputFileName;
            desc.AppendFormat("\tConversion output: \t\t\t{0} ({1})", DescriptionHelper.ToStringDefault(convOutputFileName), EnumHelper.GetDescription(convOutputMode)); desc.AppendLine();
            
			// Serial, batch and run numbers are printed as stored; their setters have already kept
			// them within 0..999999, 0..999 and 0..9.
			desc.AppendFormat("\tStarting serial number:         \t\t\t{0}", _StartingSerialNumber); desc.AppendLine();
			desc.AppendFormat("\tBatch number:                   \t\t\t{0}", _StartingBatchNumber); desc.AppendLine();
			desc.AppendFormat("\tRun number:                     \t\t\t{0}", _StartingRunNumber); desc.AppendLine();

			var date = _StartingDate;
			desc.AppendFormat("\tBatch date:                     \t\t\t{0}", DescriptionHelper.ToStringOrCurrentDate(date)); desc.AppendLine();

			desc.AppendFormat("\tPrint position:                 \t\t\t{0}", _TransportPrintPosition); desc.AppendLine();

			// Clears the Offset bit so it is not listed among the print options; it is reported on
			// its own row further down. For example, Serial | Offset prints only Serial's
			// description here and "Yes" on the offset row.
			var printOptions = this.TransportPrintingOptions & ~TransportPrintingOptions.Offset;
			desc.AppendFormat("\tPrint options:                  \t\t\t{0}", EnumHelper.GetDescriptionFlags(printOptions)); desc.AppendLine();

			string sOption;

			// HasFlag is true only when every bit of the tested flag is set. With the default of
			// Litho | System | Thickness, all three stop rows print "Yes".
			var option = _StopScannerOptions;
			if (option.HasFlag(StopScannerOptions.Litho))
				sOption = "Yes";
			else
				sOption = "No";
			desc.AppendFormat("\tStop on litho errors:           \t\t\t{0}", sOption); desc.AppendLine();

			option = _StopScannerOptions;
			if (option.HasFlag(StopScannerOptions.Thickness))
				sOption = "Yes";
			else
				sOption = "No";
			desc.AppendFormat("\tStop on thickness errors:       \t\t\t{0}", sOption); desc.AppendLine();

			option = _StopScannerOptions;
			if (option.HasFlag(StopScannerOptions.System))
				sOption = "Yes";
			else
				sOption = "No";
			desc.AppendFormat("\tStop on system errors:          \t\t\t{0}", sOption); desc.AppendLine();

			// These rows read the boolean properties and print them as Yes or No.
			if (EnableEditActions)
				sOption = "Yes";
			else
				sOption = "No";
			desc.AppendFormat("\tScan-time edit correction:      \t\t\t{0}", sOption); desc.AppendLine();

			if (EnableArchiveActions)
				sOption = "Yes";
			else
				sOption = "No";
			desc.AppendFormat("\tRender images flagged for archive:      \t\t{0}", sOption); desc.AppendLine();

			if (EnableCleanArchiveFolders)
				sOption = "Yes";
			else
				sOption = "No";
			desc.AppendFormat("\tClean archive folders before scanning:  \t\t{0}", sOption); desc.AppendLine();

			// Reads the full options value again, since printOptions was masked above, and tests
			// just the Offset bit.
			printOptions = this.TransportPrintingOptions;
			if ((printOptions & TransportPrintingOptions.Offset) != 0)
				sOption = "Yes";
			else
				sOption = "No";
			desc.AppendFormat("\tOffset edit printing:           \t\t\t{0}", sOption); desc.AppendLine();

			// The dictionary indexer throws KeyNotFoundException if TickMark, CheckBox or Bubble
			// was removed. Validate reports that same state with a clearer message.
			desc.AppendLine("\tTick mark read controls:");
			var thresholds = _MarkThresholdDictionary;
			desc.AppendFormat("\t\tMark threshold:                 \t\t{0}", EnumHelper.GetDescription(thresholds[MarkStyle.TickMark])); desc.AppendLine();
			var discrimination = _DiscriminationMarginDictionary;
			desc.AppendFormat("\t\tDiscrimination margin:          \t\t{0}", EnumHelper.GetDescription(discrimination[MarkStyle.TickMark])); desc.AppendLine();

			desc.AppendLine("\tCheck mark read controls:");
			thresholds = _MarkThresholdDictionary;
			desc.AppendFormat("\t\tMark threshold:                 \t\t{0}", EnumHelper.GetDescription(thresholds[MarkStyle.CheckBox])); desc.AppendLine();
			discrimination = _DiscriminationMarginDictionary;
			desc.AppendFormat("\t\tDiscrimination margin:          \t\t{0}", EnumHelper.GetDescription(discrimination[MarkStyle.CheckBox])); desc.AppendLine();

			desc.AppendLine("\tBubble read controls:");
			thresholds = _MarkThresholdDictionary;
			desc.AppendFormat("\t\tMark threshold:                 \t\t{0}", EnumHelper.GetDescription(thresholds[MarkStyle.Bubble])); desc.AppendLine();
			discrimination = _DiscriminationMarginDictionary;
			desc.AppendFormat("\t\tDiscrimination margin:          \t\t{0}", EnumHelper.GetDescription(discrimination[MarkStyle.Bubble])); desc.AppendLine();


			// Shows the file columns through the same helper as the scanning section, then the
			// edit mode's description.
			desc.AppendLine("Edit Options");
			desc.AppendFormat("\tData file:    \t\t\t\t{0}", DescriptionHelper.ToStringOrCurrentFileBarSelection(string.Empty)); desc.AppendLine();
			desc.AppendFormat("\tEdit profile: \t\t\t\t{0}", DescriptionHelper.ToStringOrCurrentFileBarSelection(string.Empty)); desc.AppendLine();
			var editMode = _EditMode;
			desc.AppendFormat("\tEdit mode:    \t\t\t\t{0}", EnumHelper.GetDescription(editMode)); desc.AppendLine();

			desc.AppendLine("Conversion Options");
			desc.AppendFormat("\tData file:          \t\t\t{0}", DescriptionHelper.ToStringOrCurrentFileBarSelection(string.Empty)); desc.AppendLine();
			desc.AppendFormat("\tConversion profile: \t\t\t{0}", DescriptionHelper.ToStringOrCurrentFileBarSelection(string.Empty)); desc.AppendLine();
			// Repeats the mapping used for the scanning section but reads the field directly. The
			// property returns the same field, so both conversion rows show the same mode.
			if (_ConvReplaceExistingFiles)
				convOutputMode = ConversionOutputMode.Replace;
			else
				convOutputMode = ConversionOutputMode.Append;

			var convOutputFile = _ConvOutputFileName;
			desc.AppendFormat("\tConversion output:  \t\t\t{0} ({1})", DescriptionHelper.ToStringDefault(convOutputFile), EnumHelper.GetDescription(convOutputMode)); desc.AppendLine();
		}

		/// <summary>
		/// Reads the backing fields directly, giving the same values as the properties named in the
		/// format string.
		/// </summary>
		public sealed override string ToString()
		{
			return string.Format("EditMode={0}, EnableEditActions={1}, EnableScoreActions={2}, EnableConversionActions={3}, EnableArchiveActions={4}",
				_EditMode,
				_EnableEditActions,
				_EnableScoreActions,
				_EnableConversionActions,
				_EnableArchiveActions);
		}

		/// <summary>
		/// Field initializers have already created both dictionaries before this body runs. Adding
		/// directly to them skips CheckReadOnly and the duplicate check in AddMarkThreshold, and
		/// every new instance starts with Normal thresholds and Medium margins for all three
		/// styles.
		/// </summary>
		internal RuntimeDefaults(Application application)
            : base(application)
        {
			// always need a bubble,  checkbox and tick mark predefined
			_MarkThresholdDictionary.Add(MarkStyle.Bubble, MarkThresholdKeyword.Normal);
			_MarkThresholdDictionary.Add(MarkStyle.CheckBox, MarkThresholdKeyword.Normal);
			_MarkThresholdDictionary.Add(MarkStyle.TickMark, MarkThresholdKeyword.Normal);
			_DiscriminationMarginDictionary.Add(MarkStyle.Bubble, DiscriminationMarginKeyword.Medium);
			_DiscriminationMarginDictionary.Add(MarkStyle.CheckBox, DiscriminationMarginKeyword.Medium);
			_DiscriminationMarginDictionary.Add(MarkStyle.TickMark, DiscriminationMarginKeyword.Medium);
		}

        /// <summary>
        /// A fixed display name; it does not depend on any setting.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override String Name
		{
			get { return "Runtime Defaults"; }
		}

		/// <summary>
		/// Has no null or length check, unlike the public file-name properties, so any string is
		/// stored once CheckReadOnly passes.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		internal string ContextFileName
		{
			get { return _ContextFileName; }
			set
			{
				CheckReadOnly();
				_ContextFileName = value;
			}
		}
		private string _ContextFileName = string.Empty;
		public string DataFileName
		{
			get { return _DataFileName; }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				// The length must be strictly below CaldeviaInterop.MaxPath, so a name of exactly
				// MaxPath characters is rejected. The check runs before CheckReadOnly, so invalid
				// input throws even on a read-only instance.
				if (value.Length >= CaldeviaInterop.MaxPath)
					throw new InvalidOperationException(string.Format("DataFileName length must be less than {0}.", CaldeviaInterop.MaxPath));
				CheckReadOnly();
				_DataFileName = value;
			}
		}
		private string _DataFileName = string.Empty;
		public string EditProfile
		{
			get { return _EditProfile; }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				// As with DataFileName, a null or over-long edit profile throws before the
				// read-only check is reached.
				if (value.Length >= CaldeviaInterop.MaxPath)
					throw new InvalidOperationException(string.Format("EditProfile length must be less than {0}.", CaldeviaInterop.MaxPath));
				CheckReadOnly();
				_EditProfile = value;
			}
		}
		private string _EditProfile = string.Empty;
		public string ScoreProfile
		{
			get { return _ScoreProfile; }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				if (value.Length >= CaldeviaInterop.MaxPath)
					throw new InvalidOperationException(string.Format("ScoreProfile length must be less than {0}.", CaldeviaInterop.MaxPath));
				CheckReadOnly();
				_ScoreProfile = value;
			}
		}
		private string _ScoreProfile = string.Empty;

		public string ConversionProfile
		{
			get { return _ConversionProfile; }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				if (value.Length >= CaldeviaInterop.MaxPath)
					throw new InvalidOperationException(string.Format("ConversionProfile length must be less than {0}.", CaldeviaInterop.MaxPath));
				CheckReadOnly();
				_ConversionProfile = value;
			}
		}
		private string _ConversionProfile = string.Empty;

		/// <summary>
		/// DefaultValue is only metadata for designers and serializers and assigns nothing. The
		/// field initializer below sets the starting value.
		/// </summary>
		[System.ComponentModel.DefaultValue(EditMode.Normal)]
		public EditMode EditMode
		{
			get { return _EditMode; }
			set
			{
				CheckReadOnly();
				_EditMode = value;
			}
		}
		private EditMode _EditMode = EditMode.Normal;

		[System.ComponentModel.DefaultValue(true)]
		public bool UseDefaultName
		{
			get { return _UseDefaultName; }
			set
			{
				CheckReadOnly();
				_UseDefaultName = value;
			}
		}
		private bool _UseDefaultName;
		/// <summary>
		/// Follows the same null and length rules as DataFileName.
		/// </summary>
		public string OutputFileName
		{
			get { return _OutputFileName; }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				if (value.Length >= CaldeviaInterop.MaxPath)
					throw new InvalidOperationException(string.Format("OutputFileName length must be less than {0}.", CaldeviaInterop.MaxPath));
				CheckReadOnly();
				_OutputFileName = value;
			}
		}
		private string _OutputFileName = string.Empty;
		[System.ComponentModel.DefaultValue(DataOutputMode.Append)]
		public DataOutputMode DataOutputMode
		{
			get { return _DataOutputMode; }
			set
			{
				CheckReadOnly();
				_DataOutputMode = value;
			}
		}
		/// <summary>
		/// Starts as Append, which AppendDescriptionTo shows through EnumHelper.GetDescription.
		/// </summary>
		private DataOutputMode _DataOutputMode = DataOutputMode.Append;

		[System.ComponentModel.DefaultValue(false)]
		public bool EnableAutoName
		{
			get { return _EnableAutoName; }
			set
			{
				CheckReadOnly();
				_EnableAutoName = value;
			}
		}
		private bool _EnableAutoName = false;
		[System.ComponentModel.DefaultValue(false)]
		public bool EnableEditActions
		{
			get { return _EnableEditActions; }
			set
			{
				CheckReadOnly();
				_EnableEditActions = value;
			}
		}
		private bool _EnableEditActions = false;
		[System.ComponentModel.DefaultValue(true)]
		public bool EnableScoreActions
		{
			get { return _EnableScoreActions; }
			set
			{
				CheckReadOnly();
				_EnableScoreActions = value;
			}
		}
		private bool _EnableScoreActions = true;
		[System.ComponentModel.DefaultValue(true)]
		public bool EnableConversionActions
		{
			get { return _EnableConversionActions; }
			set
			{
				CheckReadOnly();
				_EnableConversionActions = value;
			}
		}
		private bool _EnableConversionActions = true;

		[System.ComponentModel.DefaultValue(true)]
		public bool EnableArchiveActions
		{
			get { return _EnableArchiveActions; }
			set
			{
				CheckReadOnly();
				_EnableArchiveActions = value;
			}
		}
		private bool _EnableArchiveActions = true;
		[System.ComponentModel.DefaultValue(false)]
		public bool EnableCleanArchiveFolders
		{
			get { return _EnableCleanArchiveFolders; }
			set
			{
				CheckReadOnly();
				_EnableCleanArchiveFolders = value;
			}
		}
		private bool _EnableCleanArchiveFolders = false;
		/// <summary>
		/// Follows the same null and MaxPath rules as the other file-name strings.
		/// </summary>
		public string AutoNameTemplate
		{
			get { return _AutoNameTemplate; }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				if (value.Length >= CaldeviaInterop.MaxPath)
					throw new InvalidOperationException(string.Format("AutoNameTemplate length must be less than {0}.", CaldeviaInterop.MaxPath));
				CheckReadOnly();
				_AutoNameTemplate = value;
			}
		}
		private string _AutoNameTemplate = string.Empty;

		public SequenceResetOptions SequenceResetOptions
		{
			get { return _SequenceResetOptions; }
			set
			{
				CheckReadOnly();
				_SequenceResetOptions = value;
			}
		}
		private SequenceResetOptions _SequenceResetOptions;

		/// <summary>
		/// The range check runs before CheckReadOnly. For example, 999 is stored, while 1000 or -1
		/// throws ArgumentOutOfRangeException even on a read-only instance.
		/// </summary>
		[System.ComponentModel.DefaultValue(0)]
		public int NextSequenceNumber
		{
			get { return _NextSequenceNumber; }
			set
			{
				if ((value >= 0) && (value <= RuntimeDefaults.MaxSequenceNumber))
				{
					CheckReadOnly();
					_NextSequenceNumber = value;
				}
				else
					throw new ArgumentOutOfRangeException("value", string.Format("Sequence number must be between 0 and {0}.", RuntimeDefaults.MaxSequenceNumber));
			}
		}
		private int _NextSequenceNumber = 0;
		[System.ComponentModel.DefaultValue(false)]
		public bool UseBatchNumber
		{
			get { return _UseBatchNumber; }
			set
			{
				CheckReadOnly();
				_UseBatchNumber = value;
			}
		}
		private bool _UseBatchNumber;
		/// <summary>
		/// The setter is internal, so outside assemblies can only read the value. No range is
		/// checked here.
		/// </summary>
		public int MonthLastReset
		{
			get { return _MonthLastReset; }
			internal set
			{
				CheckReadOnly();
				_MonthLastReset = value;
			}
		}
		private int _MonthLastReset;
		/// <summary>
		/// Like MonthLastReset, it is internally settable and has no range check.
		/// </summary>
		public int DayLastReset
		{
			get { return _DayLastReset; }
			internal set
			{
				CheckReadOnly();
				_DayLastReset = value;
			}
		}
		private int _DayLastReset;

		/// <summary>
		/// Hidden from IntelliSense and internal; it stores any int once CheckReadOnly passes.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		internal int Visible
		{
			get { return _Visible; }
			set
			{
				CheckReadOnly();
				_Visible = value;
			}
		}
		private int _Visible;

		/// <summary>
		/// All three stop flags are set at start, so each stop row in the description reads "Yes"
		/// until a flag is cleared.
		/// </summary>
		[System.ComponentModel.DefaultValue(StopScannerOptions.Litho | StopScannerOptions.System | StopScannerOptions.Thickness)]
		public StopScannerOptions StopScannerOptions
		{
			get { return _StopScannerOptions; }
			set
			{
				CheckReadOnly();
				_StopScannerOptions = value;
			}
		}
		private StopScannerOptions _StopScannerOptions = StopScannerOptions.Litho | StopScannerOptions.System | StopScannerOptions.Thickness;

		/// <summary>
		/// Accepts 0 through 999999 inclusive, so 1000000 throws.
		/// </summary>
		[System.ComponentModel.DefaultValue(1)]
		public int StartingSerialNumber
		{
			get { return _StartingSerialNumber; }
			set
			{
				if ((value >= 0) && (value <= RuntimeDefaults.MaxSerialNumber))
				{
					CheckReadOnly();
					_StartingSerialNumber = value;
				}
				else
					throw new ArgumentOutOfRangeException("value", string.Format("Starting serial number must be between 0 and  {0}.", RuntimeDefaults.MaxSerialNumber));
			}
		}
		private int _StartingSerialNumber = 1;

		/// <summary>
		/// Accepts 0 through 999 inclusive, checked before CheckReadOnly.
		/// </summary>
		[System.ComponentModel.DefaultValue(1)]
		public int StartingBatchNumber
		{
			get { return _StartingBatchNumber; }
			set
			{
				if ((value >= 0) && (value <= RuntimeDefaults.MaxBatchNumber))
				{
					CheckReadOnly();
					_StartingBatchNumber = value;
				}
				else
					throw new ArgumentOutOfRangeException("value", string.Format("Starting batch number must be between 0 and {0}.", RuntimeDefaults.MaxBatchNumber));
			}
		}
		private int _StartingBatchNumber = 1;

		/// <summary>
		/// Accepts 0 through 9. For example, 9 is stored, while 10 throws
		/// ArgumentOutOfRangeException with the message "between 0 and 9".
		/// </summary>
		[System.ComponentModel.DefaultValue(1)]
		public int StartingRunNumber
		{
			get { return _StartingRunNumber; }
			set
			{
				if ((value >= 0) && (value <= RuntimeDefaults.MaxRunNumber))
				{
					CheckReadOnly();
					_StartingRunNumber = value;
				}
				else
					throw new ArgumentOutOfRangeException("value", string.Format("Starting run number must be between 0 and {0}.", RuntimeDefaults.MaxRunNumber));
			}
		}
		private int _StartingRunNumber = 1;

		/// <summary>
		/// An empty string is accepted without parsing. A non-empty value must pass
		/// DateTime.TryParse under the current culture, so a string such as "abc" throws
		/// InvalidOperationException. Only the original text is kept, not the parsed DateTime.
		/// </summary>
		public string StartingDate
		{
			get { return _StartingDate; }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				if (value.Length > 0)
				{
					DateTime parsedDate = new DateTime();
					if (DateTime.TryParse(value, out parsedDate) == false)
						throw new InvalidOperationException("StartingDate is not a valid date format.");
				}

				CheckReadOnly();

				_StartingDate = value;
			}
		}
		private string _StartingDate = string.Empty;

		/// <summary>
		/// Starts as Serial only, so the Offset row in the description reads "No" at first.
		/// </summary>
		[System.ComponentModel.DefaultValue(TransportPrintingOptions.Serial)]
		public TransportPrintingOptions TransportPrintingOptions
		{
			get { return _TransportPrintingOptions; }
			set
			{
				CheckReadOnly();
				_TransportPrintingOptions = value;
			}
		}
		private TransportPrintingOptions _TransportPrintingOptions = TransportPrintingOptions.Serial;

		/// <summary>
		/// Unlike the other counters, the lower bound here is 1. For example, 0 throws, and 1
		/// through 63 are accepted.
		/// </summary>
		[System.ComponentModel.DefaultValue(1)]
		public int TransportPrintPosition
		{
			get { return _TransportPrintPosition; }
			set
			{
				if ((value >= 1) && (value <= RuntimeDefaults.MaxTransportPrintPosition))
				{
					CheckReadOnly();
					_TransportPrintPosition = value;
				}
				else
					throw new ArgumentOutOfRangeException("value", string.Format("Transport print position must be between 1 and {0}.", RuntimeDefaults.MaxTransportPrintPosition));
			}
		}
		private int _TransportPrintPosition = 1;

		/// <summary>
		/// Keyed by mark style, so each style can hold at most one threshold keyword. The Add
		/// method below enforces this with its own message rather than the dictionary's exception.
		/// </summary>
		private Dictionary<MarkStyle, MarkThresholdKeyword> _MarkThresholdDictionary = new Dictionary<MarkStyle, MarkThresholdKeyword>();
		/// <summary>
		/// Returns the live dictionary as a read-only view, so callers see later Add, Remove and
		/// Clear changes and cannot mutate it through this interface.
		/// </summary>
		public IReadOnlyDictionary<MarkStyle, MarkThresholdKeyword> MarkThresholds
		{
			get { return _MarkThresholdDictionary; }
		}

		private Dictionary<MarkStyle, DiscriminationMarginKeyword> _DiscriminationMarginDictionary = new Dictionary<MarkStyle, DiscriminationMarginKeyword>();
		public IReadOnlyDictionary<MarkStyle, DiscriminationMarginKeyword> DiscriminationMargins
		{
			get { return _DiscriminationMarginDictionary; }
		}

		/// <summary>
		/// The duplicate check runs before CheckReadOnly, so adding an existing style throws
		/// InvalidOperationException even on a read-only instance. To change a keyword, call
		/// RemoveMarkThreshold and then add the style again.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void AddMarkThreshold(MarkStyle style, MarkThresholdKeyword keyword)
		{
			if (_MarkThresholdDictionary.ContainsKey(style))
				throw new InvalidOperationException(string.Format("Mark style already exists in mark thresholds ({0}).", style.ToString()));
			CheckReadOnly();
			_MarkThresholdDictionary.Add(style, keyword);
		}

		/// <summary>
		/// Leaves the dictionary empty, which Validate rejects and which makes AppendDescriptionTo
		/// throw on its first lookup until all three styles are added back.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearMarkThresholds()
		{
			CheckReadOnly();
			_MarkThresholdDictionary.Clear();
		}

		/// <summary>
		/// Removing a style that is not present throws before the read-only check, mirroring
		/// AddMarkThreshold.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveMarkThreshold(MarkStyle style)
		{
			if (_MarkThresholdDictionary.ContainsKey(style) == false)
				throw new InvalidOperationException(string.Format("Mark style not found in mark thresholds ({0}).", style.ToString()));
			CheckReadOnly();
			_MarkThresholdDictionary.Remove(style);
		}

		/// <summary>
		/// Follows the same duplicate rule and check order as AddMarkThreshold, but for the margin
		/// dictionary.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void AddDiscriminationMargin(MarkStyle style, DiscriminationMarginKeyword keyword)
		{
			if (_DiscriminationMarginDictionary.ContainsKey(style))
				throw new InvalidOperationException(string.Format("Mark style already exists in discrimination margins ({0}).", style.ToString()));
			CheckReadOnly();
			_DiscriminationMarginDictionary.Add(style, keyword);
		}
		
		/// <summary>
		/// As with ClearMarkThresholds, all three required styles must be added back before
		/// Validate passes.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearDiscriminationMargins()
		{
			CheckReadOnly();
			_DiscriminationMarginDictionary.Clear();
		}

		/// <summary>
		/// A missing style throws InvalidOperationException before CheckReadOnly runs.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveDiscriminationMargin(MarkStyle style)
		{
			if (_DiscriminationMarginDictionary.ContainsKey(style) == false)
				throw new InvalidOperationException(string.Format("Mark style not found in discrimination margins ({0}).", style.ToString()));
			CheckReadOnly();
			_DiscriminationMarginDictionary.Remove(style);
		}


		/// <summary>
		/// Starts true through its field initializer and carries no DefaultValue attribute.
		/// </summary>
		public bool ConvUseDefaultName
		{
			get { return _ConvUseDefaultName; }
			set
			{
				CheckReadOnly();
				_ConvUseDefaultName = value;
			}
		}
		private bool _ConvUseDefaultName = true;
		[System.ComponentModel.DefaultValue(true)]
		public string ConvOutputFileName
		{
			get { return _ConvOutputFileName; }
			set
			{
				if (value == null) throw new ArgumentNullException("value");
				if (value.Length >= CaldeviaInterop.MaxPath)
					throw new InvalidOperationException(string.Format("ConvOutputFileName length must be less than {0}.", CaldeviaInterop.MaxPath));
				CheckReadOnly();
				_ConvOutputFileName = value;
			}
		}
		private string _ConvOutputFileName = string.Empty;
		/// <summary>
		/// Chooses between Replace and Append in both conversion rows of AppendDescriptionTo.
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool ConvReplaceExistingFiles
		{
			get { return _ConvReplaceExistingFiles; }
			set
			{
				CheckReadOnly();
				_ConvReplaceExistingFiles = value;
			}
		}
		private bool _ConvReplaceExistingFiles = false;

		#endregion
	}
}
