/*
 * Holds the settings for one check applied to a field of a document: the kind of edit, the
 * completeness and blank rules, a partial range within the field, the graybox limits, a value
 * range, up to four character replacements, and the actions to take on failure. The constructor
 * stores the profile, document and field links and then resets every other setting through Init.
 * Most setters validate their argument first and only then call CheckReadOnly, and several need
 * Field set before they accept a value. Validate and the Field and PrintField setters share
 * CheckField and CheckDocument, which check that the rule, its document, the document's record and
 * the application agree with each other. The ScannerActionOnFailure and Stacker setters together
 * keep _StackAllSheetsForDocument in step.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections.ObjectModel;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
	[DebuggerDisplay("DocumentName={DocumentName}, FieldName={FieldName}, EditRuleType={EditRuleType}, ReplacementCharacter={ReplacementCharacter}, Completeness={Completeness}, Length={Length}, Required={Required}")]
	public sealed class EditRule : ApplicationElement
	{
		// Fields
		private EditProfile _EditProfile;
		private Document _Document;
		/// <summary>
		/// Copied from _Document once in Init and never refreshed afterwards, so Name and ToString
		/// keep the document name the rule was built with.
		/// </summary>
		private string _DocumentName;
		private Field _Field;
		/// <summary>
		/// Kept in step with _Field by Init and by the Field setter, so readers do not have to
		/// null-check _Field.
		/// </summary>
		private string _FieldName;
		private EditRuleType _EditRuleType;
		private EditCompleteness _Completeness;
		private bool _Required;
		private Correction _Correction;
		/// <summary>
		/// Zero-based start of the checked part when EditRuleType is PartialEdit. The Field setter
		/// resets it to 0, together with _Length.
		/// </summary>
		private int _FieldOffset;
		private int _Length;
		private ProgramActionOnFailure _ProgramActionDataNotPresent;
		private ProgramActionOnFailure _ProgramActionConfidenceFailure;
		private string _PrintLiteralString;
		private Field _PrintField;
		private ScannerActionOnFailure _ScannerActionOnFailure;
		private Stacker _Stacker;
		private int _MillenniumCutoff;
		private List<CharReplacement> _CharReplacements;
		private int _MaxAllowableMissingMarks;
		private int _MaxAllowableMultipleMarks;
		private int _GrayboxThreshold;
		private bool _DisplayHighestConfidenceCharacter;
		private bool _ReplaceAllWhenMaxQuestionableCharactersExceeded;
		private int _MaxQuestionableCharacters;
		private ReplacementCharacter _ReplacementCharacter;
		/// <summary>
		/// Derived state, never set by a public member: the Stacker and ScannerActionOnFailure
		/// setters recompute it from the current stacker and scanner action.
		/// </summary>
		private bool _StackAllSheetsForDocument;
		/// <summary>
		/// These initializers are overwritten by Init, which also sets both to string.Empty.
		/// </summary>
		private string _ValueRangeFrom = "";
		private string _ValueRangeTo = "";

		// Methods
		private void Init()
		{
			// A null document or field yields empty names here rather than an exception; the
			// missing link is reported later by Validate or CheckDocument.
			this._DocumentName = (this._Document == null) ? string.Empty : this._Document.Name;
			this._FieldName = (this._Field == null) ? string.Empty : this._Field.Name;
			this._EditRuleType = EditRuleType.FullEdit;
			this._Completeness = EditCompleteness.NoCompletenessEdit;
			this._FieldOffset = 0;
			this._Length = 0;
			this._Required = false;
			this._Correction = Correction.Optional;
			this._ReplacementCharacter = ReplacementCharacter.Space;
			// Uses the static default of 5, which matches the [DefaultValue(5)] on
			// GrayboxThreshold.
			this._GrayboxThreshold = DefaultGrayboxThreshold;
			this._MillenniumCutoff = 0;
			this._ValueRangeFrom = string.Empty;
			this._ValueRangeTo = string.Empty;
			this._Stacker = Stacker.Output;
			this._DisplayHighestConfidenceCharacter = true;
			this._ReplaceAllWhenMaxQuestionableCharactersExceeded = false;
			this._PrintField = null;
			this._PrintLiteralString = string.Empty;
			this._MaxAllowableMissingMarks = 0;
			this._MaxAllowableMultipleMarks = 0;
			this._MaxQuestionableCharacters = 0;
			// A fresh list on every Init, so rules never share a replacement list.
			this._CharReplacements = new List<CharReplacement>();
			this._ProgramActionDataNotPresent = ProgramActionOnFailure.ClipFieldOrFlagRecord;
			this._ProgramActionConfidenceFailure = ProgramActionOnFailure.NoAction;
			this._ScannerActionOnFailure = ScannerActionOnFailure.NoAction;
		}

		/// <summary>
		/// Checks the chain rule → document → record → application in that order and throws
		/// InvalidOperationException at the first broken link. Both the document and its record
		/// must be members of the owning application's collections, not just non-null.
		/// </summary>
		private void CheckDocument()
		{
			if (this._Document == null)
			{
				throw new InvalidOperationException("Document in edit rule must be specified.");
			}
			if (this._Document.Record == null)
			{
				throw new InvalidOperationException("Record for document in edit rule must be specified.");
			}
			Application application = this._Application;
			if (application == null)
			{
				throw new InvalidOperationException("Edit rule must be associated with an application.");
			}
			// Reference membership in the application's list: a document built for another
			// application fails here even if its name matches.
			if (!application.Documents.Contains(this._Document))
			{
				throw new InvalidOperationException("Document in edit rule is not associated with application.");
			}
			if (!this._Application.Records.Contains(this._Document.Record))
			{
				throw new InvalidOperationException("Record for document in edit rule is not associated with application.");
			}
		}

		/// <summary>
		/// Runs the whole document check first, so a bad document is reported before the field. A
		/// null field passes, which lets PrintField be cleared; otherwise the field must belong to
		/// the record of this rule's document, and name is used only in the error text.
		/// </summary>
		private void CheckField(string name, Field field)
		{
			this.CheckDocument();
			if ((field != null) && !this._Document.Record._Fields.Contains(field))
			{
				throw new ArgumentException(string.Format("{0} in edit rule was not found in document.", name));
			}
		}

		/// <summary>
		/// Links are stored before Init runs because Init reads _Document and _Field to fill the
		/// cached names.
		/// </summary>
		internal EditRule(Application application, EditProfile editProfile, Document document, Field field) : base(application)
		{
			this._EditProfile = editProfile;
			this._Document = document;
			this._Field = field;
			this.Init();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public sealed override void Validate()
		{
			// Order of checks: profile link, then a non-null field, then field membership, then
			// the optional print field. A null print field only reruns the document checks.
			if (this._EditProfile == null)
			{
				throw new InvalidOperationException("Edit rule is not associated with edit profile.");
			}
			Field field = this._Field;
			if (field == null)
			{
				throw new InvalidOperationException("Field in edit rule must be specified.");
			}
			this.CheckField("Field", field);
			this.CheckField("Print field", this._PrintField);
		}

		/// <summary>
		/// Writes a tab-indented, multi-line text report of the rule into desc. Each setting goes
		/// on its own line and sub-settings are indented one tab further. It reads _Field.DataType,
		/// so the field must be set before this runs.
		/// </summary>
		internal sealed override void AppendDescriptionTo(StringBuilder desc)
		{
			desc.AppendFormat("\t\t{0}", this._FieldName);
			desc.AppendLine();
			switch (this._EditRuleType)
			{
				case EditRuleType.PartialEdit:
					{
						// The last position is offset + length − 1; for example, offset 3 and
						// length 4 print "Positions 3 through 6".
						desc.AppendFormat("\t\t\t{0}\tPositions {1} through {2}", EnumHelper.GetDescription(EditRuleType.PartialEdit), this._FieldOffset, (this._Length + this._FieldOffset) - 1);
						desc.AppendLine();
						break;
					}
				default:
					desc.AppendFormat("\t\t\t{0}", EnumHelper.GetDescription(this._EditRuleType));
					desc.AppendLine();
					break;
			}
			// A second switch on the same type: only graybox edits add threshold and
			// questionable-character details below the type line.
			switch (this._EditRuleType)
			{
				case EditRuleType.GrayboxEdit:
					{
						desc.AppendFormat("\t\t\t\tThreshold = {0}", this._GrayboxThreshold);
						desc.AppendLine();
						if (this._DisplayHighestConfidenceCharacter)
						{
							desc.AppendFormat("\t\t\t\t{0}", "Display Highest Confidence Character");
							desc.AppendLine();
						}
						// The replacement character and the maximum count are printed only when
						// replace-all is on, because they have no effect otherwise.
						if (this._ReplaceAllWhenMaxQuestionableCharactersExceeded)
						{
							desc.AppendFormat("\t\t\t\t{0}", "Replace Output when Maximum Questionable Characters is exceeded");
							desc.AppendLine();
							desc.AppendFormat("\t\t\t\t\t{0}{1}", "Replacement Character = ", this._ReplacementCharacter);
							desc.AppendLine();
							desc.AppendFormat("\t\t\t\t\t{0}{1}", "Maximum Questionable Characters = ", this._MaxQuestionableCharacters);
							desc.AppendLine();
						}
						else
						{
							desc.AppendFormat("\t\t\t\t{0}", "Do Not Replace Output when Maximum Questionable Characters is exceeded");
							desc.AppendLine();
						}
						break;
					}
				default:
					break;
			}
			string blankText;
			if (this._Required)
			{
				blankText = "Cannot be blank";
			}
			else
			{
				blankText = "Can be blank";
			}
			desc.AppendFormat("\t\t\t{0}", blankText);
			desc.AppendLine();
			// Item fields print their omit and multiple limits and call their range a response
			// range. Other fields show a range only when at least one end is not blank.
			bool isItemField = ((FieldType.OneDigitItem == this._Field.DataType) || (FieldType.TwoDigitItem == this._Field.DataType));
			bool isDateField = FieldType.Date == this._Field.DataType;
			if (isItemField)
			{
				desc.AppendFormat("\t\t\t{0} Allowable Omits", this._MaxAllowableMissingMarks);
				desc.AppendLine();
				desc.AppendFormat("\t\t\t{0} Allowable Multiples", this._MaxAllowableMultipleMarks);
				desc.AppendLine();
				// Either end alone is enough to print the range, so a one-sided range shows the
				// other end as ''.
				if (!string.IsNullOrWhiteSpace(this._ValueRangeFrom) || !string.IsNullOrWhiteSpace(this._ValueRangeTo))
				{
					desc.AppendFormat("\t\t\t{0}", "Valid Response Range:");
					desc.AppendLine();
					desc.AppendFormat("\t\t\t\tFrom '{0}' To '{1}'", this._ValueRangeFrom, this._ValueRangeTo);
					desc.AppendLine();
				}
			}
			else if (!string.IsNullOrWhiteSpace(this._ValueRangeFrom) || !string.IsNullOrWhiteSpace(this._ValueRangeTo))
			{
				desc.AppendFormat("\t\t\t{0}", "Value Range:");
				desc.AppendLine();
				if (isDateField)
				{
					// Date ranges are unpacked for display using the field's length, so the text
					// differs from the raw _ValueRangeFrom and _ValueRangeTo values.
					desc.AppendFormat("\t\t\t\tFrom: '{0}'", Globals.EdtUnpackDateStr(this._ValueRangeFrom, this._Field.Length));
					desc.AppendLine();
					desc.AppendFormat("\t\t\t\tTo: '{0}'", Globals.EdtUnpackDateStr(this._ValueRangeTo, this._Field.Length));
					desc.AppendLine();
				}
				else
				{
					desc.AppendFormat("\t\t\t\tFrom: '{0}'", this._ValueRangeFrom);
					desc.AppendLine();
					desc.AppendFormat("\t\t\t\tTo: '{0}'", this._ValueRangeTo);
					desc.AppendLine();
				}
			}
			desc.AppendFormat("\t\t\t{0}", "Replacement Characters:");
			desc.AppendLine();
			// Walks a read-only view of the list. Each replacement appends its own Description,
			// and no line break is added between them here.
			IEnumerator<CharReplacement> enumerator = this._CharReplacements.AsReadOnly().GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					desc.Append(enumerator.Current.Description);
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			desc.AppendFormat("\t\t\t{0}", EnumHelper.GetDescription(this._Completeness));
			desc.AppendLine();
			desc.AppendFormat("\t\t\t{0}", EnumHelper.GetDescription(this._Correction));
			desc.AppendLine();
			desc.AppendFormat("\t\t\t{0}", "On Failure:");
			desc.AppendLine();
			// Graybox edits report separate actions for missing data and for low recognition
			// confidence; other types report only the data-not-present action.
			if (this._EditRuleType == EditRuleType.GrayboxEdit)
			{
				desc.AppendFormat("\t\t\t\tData Not Present: {0}", EnumHelper.GetDescription(this._ProgramActionDataNotPresent));
				desc.AppendLine();
				desc.AppendFormat("\t\t\t\tICR/OCR Confidence Failure: {0}", EnumHelper.GetDescription(this._ProgramActionConfidenceFailure));
				desc.AppendLine();
			}
			else
			{
				desc.AppendFormat("\t\t\t\t{0}", EnumHelper.GetDescription(this._ProgramActionDataNotPresent));
				desc.AppendLine();
			}
			// A literal string and a print field can both be listed. "No Print Action" appears
			// only when neither is set; a whitespace-only literal counts as not set.
			bool printsLiteral = false;
			if (!string.IsNullOrWhiteSpace(this._PrintLiteralString))
			{
				printsLiteral = true;
				desc.AppendFormat("\t\t\t\tPrint String: '{0}'", this._PrintLiteralString);
				desc.AppendLine();
			}
			if (this._PrintField != null)
			{
				desc.AppendFormat("\t\t\t\tPrint Field Contents: '{0}'", this.PrintFieldName);
				desc.AppendLine();
			}
			else if (!printsLiteral)
			{
				desc.AppendFormat("\t\t\t\t{0}", "No Print Action");
				desc.AppendLine();
			}
			desc.AppendFormat("\t\t\t\t{0}", EnumHelper.GetDescription(this._ScannerActionOnFailure));
			desc.AppendLine();
		}

		/// <summary>
		/// Same text as the DebuggerDisplay attribute, built from the cached names rather than from
		/// the live Document and Field objects.
		/// </summary>
		public sealed override string ToString()
		{
			return string.Format("DocumentName={0}, FieldName={1}, EditRuleType={2}, ReplacementCharacter={3}, Completeness={4}, Length={5}, Required={6}", new object[] { this._DocumentName, this._FieldName, this._EditRuleType, this._ReplacementCharacter, this._Completeness, this._Length, this._Required });
		}

		/// <summary>
		/// Read by other code in the assembly; the public route to change it is through Stacker or
		/// ScannerActionOnFailure.
		/// </summary>
		internal bool StackAllSheetsForDocument
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._StackAllSheetsForDocument;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this._StackAllSheetsForDocument = value;
			}
		}

		// Properties
		public override string Name
		{
			// Document and field names joined by a dot; for document "Form1" and field "Age" this
			// gives "Form1.Age", and ".Age" if the document was null.
			get
			{
				return string.Format("{0}.{1}", this._DocumentName, this._FieldName);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EditProfile EditProfile
		{
			get
			{
				return this._EditProfile;
			}
			internal set
			{
				this._EditProfile = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Document Document
		{
			get
			{
				return this._Document;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string DocumentName
		{
			get
			{
				return this._DocumentName;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Field Field
		{
			get
			{
				return this._Field;
			}
			// Moves the rule to another field of the same document after checking that no other
			// rule in the profile already covers it.
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("value", "Field in edit rule must be specified.");
				}
				this.CheckField("Field", value);
				if (this._EditProfile == null)
				{
					throw new InvalidOperationException("Edit rule must be associated with edit profile.");
				}
				// Finds the document whose record holds the new field. The inner break ends only
				// the document search, so the outer loop keeps going, and when several records
				// match, the last matching record's first document wins.
				Document document = null;
				foreach (Record record in this._Application.Records)
				{
					if (record._Fields.Contains(value))
					{
						foreach (Document document2 in this._Application.Documents)
						{
							if ((object)document2.Record == (object)record)
							{
								document = document2;
								break;
							}
						}
					}
				}
				foreach (EditRule rule in this._EditProfile.EditRules)
				{
					if (rule != this)
					{
						Document document3 = rule._Document;
						if (((object)document3 == (object)document) && ((object)value == (object)rule._Field))
						{
							// A second rule on the same field is allowed only when both this
							// rule's current type and the other rule's type are PartialEdit.
							// Change EditRuleType before Field if both rules must be partial.
							if ((this._EditRuleType != EditRuleType.PartialEdit) || (rule._EditRuleType != EditRuleType.PartialEdit))
							{
								throw new InvalidOperationException("Edit rule already exists for field.");
							}
						}
					}
				}
				// The read-only check comes after all validation, so an invalid field raises its
				// argument or state error even on a read-only rule.
				this.CheckReadOnly();
				this._Field = value;
				this._FieldName = value.Name;
				// Offset and length belonged to the old field, so both are reset and must be set
				// again for a partial edit.
				this._FieldOffset = 0;
				this._Length = 0;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string FieldName
		{
			get
			{
				return this._FieldName;
			}
		}

		[DefaultValue(EditRuleType.FullEdit)]
		public EditRuleType EditRuleType
		{
			get
			{
				return this._EditRuleType;
			}
			set
			{
				this.CheckReadOnly();
				this._EditRuleType = value;
			}
		}

		[DefaultValue(EditCompleteness.NoCompletenessEdit)]
		public EditCompleteness Completeness
		{
			get
			{
				return this._Completeness;
			}
			set
			{
				this.CheckReadOnly();
				this._Completeness = value;
			}
		}

		[DefaultValue(0)]
		public int FieldOffset
		{
			get
			{
				return this._FieldOffset;
			}
			set
			{
				// A field length of 0 turns off the upper bound. Otherwise the offset may equal
				// the field length but not exceed it; with length 8, an offset of 8 is accepted
				// and 9 throws.
				if (value < 0)
				{
					throw new ArgumentException("Field offset cannot be negative.");
				}
				Field field = this._Field;
				if (field == null)
				{
					throw new InvalidOperationException("Field must be specified before setting field offset.");
				}
				int length = field.Length;
				if ((length > 0) && (value > this._Field.Length))
				{
					throw new ArgumentException("Field offset exceeds the field length in use.");
				}
				this.CheckReadOnly();
				this._FieldOffset = value;
			}
		}

		[DefaultValue(0)]
		public int Length
		{
			get
			{
				return this._Length;
			}
			set
			{
				// Checked on its own against the field length, not against offset + length; with a
				// field of length 0 any non-negative length is accepted.
				if (value < 0)
				{
					throw new ArgumentException("Length cannot be negative.");
				}
				Field field = this._Field;
				if (field == null)
				{
					throw new InvalidOperationException("Field must be specified before setting length.");
				}
				int length = field.Length;
				if ((length > 0) && (value > this._Field.Length))
				{
					throw new ArgumentException("Length exceeds the available field length.");
				}
				this.CheckReadOnly();
				this._Length = value;
			}
		}

		[DefaultValue(false)]
		public bool Required
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._Required;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.CheckReadOnly();
				this._Required = value;
			}
		}

		[DefaultValue(Correction.Optional)]
		public Correction Correction
		{
			get
			{
				return this._Correction;
			}
			set
			{
				this.CheckReadOnly();
				this._Correction = value;
			}
		}

		[DefaultValue(Stacker.Output)]
		public Stacker Stacker
		{
			get
			{
				return this._Stacker;
			}
			// Choosing a non-output stacker turns on stacking of every sheet for the document,
			// unless the current scanner action also stops the scanner. Note that setting
			// ScannerActionOnFailure overwrites this stacker again.
			internal set
			{
				this.CheckReadOnly();
				this._Stacker = value;
				ScannerActionOnFailure action = this._ScannerActionOnFailure;
				bool stopAction = (action == ScannerActionOnFailure.SelectPrimaryStackerAndStop) || (action == ScannerActionOnFailure.SelectSecondaryStackerAndStop) || (action == ScannerActionOnFailure.StopScanner);
				this._StackAllSheetsForDocument = !stopAction && (value != Stacker.Output);
			}
		}

		[DefaultValue(0)]
		public int MaxAllowableMissingMarks
		{
			get
			{
				return this._MaxAllowableMissingMarks;
			}
			set
			{
				Field field = this._Field;
				if (field == null)
				{
					throw new InvalidOperationException("Field in edit rule must be specified before setting MaxAllowableMissingMarks.");
				}
				// The allowed range is 0 to the field length; with a field length of 0, only 0 is
				// accepted.
				if ((value < 0) || (value > field.Length))
				{
					throw new ArgumentException("MaxAllowableMissingMarks exceeds the field length in use.");
				}
				this.CheckReadOnly();
				this._MaxAllowableMissingMarks = value;
			}
		}

		[DefaultValue(0)]
		public int MaxAllowableMultipleMarks
		{
			get
			{
				return this._MaxAllowableMultipleMarks;
			}
			set
			{
				Field field = this._Field;
				if (field == null)
				{
					throw new InvalidOperationException("Field in edit rule must be specified before setting MaxAllowableMultipleMarks.");
				}
				if ((value < 0) || (value > field.Length))
				{
					throw new ArgumentException("MaxAllowableMultipleMarks exceeds the field length in use.");
				}
				this.CheckReadOnly();
				this._MaxAllowableMultipleMarks = value;
			}
		}

		[DefaultValue(ProgramActionOnFailure.ClipFieldOrFlagRecord)]
		public ProgramActionOnFailure ProgramActionDataNotPresent
		{
			get
			{
				return this._ProgramActionDataNotPresent;
			}
			set
			{
				this.CheckReadOnly();
				this._ProgramActionDataNotPresent = value;
			}
		}

		[DefaultValue(ProgramActionOnFailure.NoAction)]
		public ProgramActionOnFailure ProgramActionConfidenceFailure
		{
			get
			{
				return this._ProgramActionConfidenceFailure;
			}
			set
			{
				this.CheckReadOnly();
				this._ProgramActionConfidenceFailure = value;
			}
		}

		[DefaultValue(ScannerActionOnFailure.NoAction)]
		public ScannerActionOnFailure ScannerActionOnFailure
		{
			get
			{
				return this._ScannerActionOnFailure;
			}
			// Also sets the stacker to match the action: the primary-select actions give
			// PrimarySelect, the secondary-select actions give SecondarySelect, and all others
			// give Output.
			set
			{
				this.CheckReadOnly();
				this._ScannerActionOnFailure = value;
				if ((value == ScannerActionOnFailure.SelectPrimaryStacker) || (value == ScannerActionOnFailure.SelectPrimaryStackerAndStop))
				{
					this._Stacker = Stacker.PrimarySelect;
				}
				else if ((value == ScannerActionOnFailure.SelectSecondaryStacker) || (value == ScannerActionOnFailure.SelectSecondaryStackerAndStop))
				{
					this._Stacker = Stacker.SecondarySelect;
				}
				else
				{
					this._Stacker = Stacker.Output;
				}
				// Examples: SelectPrimaryStacker gives PrimarySelect and stack-all true;
				// SelectPrimaryStackerAndStop gives PrimarySelect but stack-all false; StopScanner
				// gives Output and false.
				bool stopAction = (value == ScannerActionOnFailure.SelectPrimaryStackerAndStop) || (value == ScannerActionOnFailure.SelectSecondaryStackerAndStop) || (value == ScannerActionOnFailure.StopScanner);
				this._StackAllSheetsForDocument = !stopAction && (this._Stacker != Stacker.Output);
			}
		}

		[DefaultValue("")]
		public string PrintLiteralString
		{
			get
			{
				return this._PrintLiteralString;
			}
			set
			{
				// Null and empty values skip the length check; with a maximum of 10, an
				// 11-character literal throws.
				if (!string.IsNullOrEmpty(value) && (value.Length > MaxPrintLiteralString))
				{
					throw new ArgumentException(string.Format(Application.FormatProvider, "PrintLiteralString value '{0}' exceeded maximum length {1}.", new object[] { value, MaxPrintLiteralString }));
				}
				this.CheckReadOnly();
				this._PrintLiteralString = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Field PrintField
		{
			get
			{
				return this._PrintField;
			}
			// Null clears the print field without any link checks. A non-null field must belong to
			// this rule's document and the rule must have a profile.
			set
			{
				if (value != null)
				{
					this.CheckField("Print field", value);
					if (this._EditProfile == null)
					{
						throw new InvalidOperationException("Edit rule must be associated with edit profile.");
					}
				}
				this.CheckReadOnly();
				this._PrintField = value;
			}
		}

		[DefaultValue(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public string PrintFieldName
		{
			get
			{
				Field field = this._PrintField;
				return ((field != null) ? field.Name : string.Empty);
			}
		}

		[DefaultValue("")]
		public string ValueRangeFrom
		{
			get
			{
				return this._ValueRangeFrom;
			}
			// The value must be a legal value for the current field, as checked by GlobalHelpers.
			set
			{
				this.CheckReadOnly();
				GlobalHelpers.ValidateFieldValue(this._Field, value, "valueRangeFrom");
				this._ValueRangeFrom = value;
				GC.KeepAlive(this);
			}
		}

		[DefaultValue("")]
		public string ValueRangeTo
		{
			get
			{
				return this._ValueRangeTo;
			}
			set
			{
				this.CheckReadOnly();
				GlobalHelpers.ValidateFieldValue(this._Field, value, "valueRangeTo");
				this._ValueRangeTo = value;
				GC.KeepAlive(this);
			}
		}

		[DefaultValue("")]
		public string DateRangeFrom
		{
			// Throws InvalidOperationException for any field that is not a Date field; for Date
			// fields, it returns the unpacked form of the stored range end.
			get
			{
				return this.UnpackDateFrom();
			}
		}

		[DefaultValue("")]
		public string DateRangeTo
		{
			get
			{
				return this.UnpackDateTo();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal string UnpackDateFrom()
		{
			if (this._Field.DataType != FieldType.Date)
			{
				throw new InvalidOperationException("This method is only meaningful for a Date field.");
			}
			// The stored packed string is unpacked using the field's length, the same conversion
			// that AppendDescriptionTo uses.
			Field field = this._Field;
			return Globals.EdtUnpackDateStr(this._ValueRangeFrom, field.Length);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal string UnpackDateTo()
		{
			if (this._Field.DataType != FieldType.Date)
			{
				throw new InvalidOperationException("This method is only meaningful for a Date field.");
			}
			Field field = this._Field;
			return Globals.EdtUnpackDateStr(this._ValueRangeTo, field.Length);
		}

		[DefaultValue(0)]
		public int MillenniumCutoff
		{
			get
			{
				return this._MillenniumCutoff;
			}
			set
			{
				// Accepts a two-digit year cutoff from 0 to 99, inclusive.
				if ((value < 0) || (value > 0x63))
				{
					throw new ArgumentOutOfRangeException("value", "MillenniumCutoff is out of the valid range, 0-99.");
				}
				this.CheckReadOnly();
				this._MillenniumCutoff = value;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ReadOnlyCollection<CharReplacement> CharReplacements
		{
			get
			{
				// Callers get a read-only view; changes go through ClearCharReplacements and
				// AddRangeCharReplacements so the limit of four is enforced.
				return this._CharReplacements.AsReadOnly();
			}
		}

		[DefaultValue(5)]
		public int GrayboxThreshold
		{
			get
			{
				return this._GrayboxThreshold;
			}
			set
			{
				// Range 0 to 15, inclusive; the default of 5 comes from DefaultGrayboxThreshold
				// through Init.
				if ((value < 0) || (value > 15))
				{
					throw new ArgumentOutOfRangeException("value", "GrayboxThreshold is out of the valid range, 0-15.");
				}
				this.CheckReadOnly();
				this._GrayboxThreshold = value;
			}
		}

		[DefaultValue(true)]
		public bool DisplayHighestConfidenceCharacter
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._DisplayHighestConfidenceCharacter;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.CheckReadOnly();
				this._DisplayHighestConfidenceCharacter = value;
			}
		}

		[DefaultValue(false)]
		public bool ReplaceAllWhenMaxQuestionableCharactersExceeded
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this._ReplaceAllWhenMaxQuestionableCharactersExceeded;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.CheckReadOnly();
				this._ReplaceAllWhenMaxQuestionableCharactersExceeded = value;
			}
		}

		[DefaultValue(0)]
		public int MaxQuestionableCharacters
		{
			get
			{
				return this._MaxQuestionableCharacters;
			}
			set
			{
				Field field = this._Field;
				if (field == null)
				{
					throw new InvalidOperationException("Field in edit rule must be specified before setting MaxQuestionableCharacters.");
				}
				// Bounded by the field length like the missing and multiple mark limits, so 0 is
				// the only value when the field length is 0.
				if ((value < 0) || (value > field.Length))
				{
					throw new ArgumentException("MaxQuestionableCharacters exceeds the field length in use.");
				}
				this.CheckReadOnly();
				this._MaxQuestionableCharacters = value;
			}
		}

		[DefaultValue(ReplacementCharacter.Space)]
		public ReplacementCharacter ReplacementCharacter
		{
			get
			{
				return this._ReplacementCharacter;
			}
			set
			{
				this.CheckReadOnly();
				this._ReplacementCharacter = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly int DefaultGrayboxThreshold = 5;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly int MaxValueRange = 99;
		/// <summary>
		/// Upper limit enforced by AddRangeCharReplacements for the total count, existing plus
		/// added.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly int MaxCharReplacements = 4;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static readonly int MaxPrintLiteralString = 10;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearCharReplacements()
		{
			this.CheckReadOnly();
			this._CharReplacements.Clear();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void AddRangeCharReplacements(IList<CharReplacement> charReplacements)
		{
			if (charReplacements == null)
			{
				throw new ArgumentNullException("charReplacements");
			}
			if (charReplacements.Count != 0)
			{
				// Room is what is left under the limit; with 3 replacements already stored, room
				// is 1, so adding 2 throws and nothing is added.
				int room = MaxCharReplacements - this._CharReplacements.Count;
				if (charReplacements.Count > room)
				{
					throw new ArgumentException(string.Format(Application.FormatProvider, "Maximum character replacements cannot exceed {0}.", new object[] { MaxCharReplacements }));
				}
				// An empty input list returns before this point, so it succeeds even on a
				// read-only rule.
				this.CheckReadOnly();
				if (this._CharReplacements == null)
				{
					this._CharReplacements = new List<CharReplacement>(charReplacements.Count);
				}
				this._CharReplacements.AddRange(charReplacements);
			}
		}
	}
}
