/*
 * Models one field of a record in an application definition: its data type, user-set attributes
 * and three length sources, plus the static rules for field names. Changes go through internal
 * setters that reject header fields, call CheckReadOnly and then store the value, while header
 * fields are built only through CreateHeaderField. AppendDescriptionTo and Description render a
 * tab-aligned row with 1-based positions taken from the owner record. GetExtendedAttributes adds
 * archive flags by walking the application's documents, sheets and grids to find grids bound to
 * this field.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    [DebuggerDisplay("Name={Name}, DataType={DataType}, Length={Length}, FixedLength={FixedLength}, Attributes={Attributes}")]
    public sealed class Field : ApplicationElement
    {
        /// <summary>
        /// Owning record, assigned through the internal Record property; Validate,
        /// AppendDescriptionTo and GetExtendedAttributes all need it set, and the last two also
        /// need this field to be in its _Fields list.
        /// </summary>
        private Record _Record = null;

        /// <summary>
        /// Only flags the user may set are stored here; the Attributes setter refuses Archived and
        /// PartArchived, and GetExtendedAttributes computes those on demand instead.
        /// </summary>
        private FieldAttributes _Attributes = FieldAttributes.None;

        /// <summary>
        /// Header can reach this field only through CreateHeaderField, because the DataType setter
        /// rejects Header as a new value.
        /// </summary>
        private FieldType _Type = FieldType.Alphanumeric;
        /// <summary>
        /// The Length getter returns the first positive value among _FixedLength, _Length and
        /// _LengthInDocument, in that order; for example 0, 12 and 8 give 12.
        /// </summary>
        private int _FixedLength = 0;
        private int _Length = 0;
        private int _LengthInDocument = 0;

        internal Field(Application application)
            : base(application)
        {
            // Each new field gets its own identifier from CaldeviaInterop.CreateCaldeviaGuid as
            // soon as it is constructed.
            this.CaldeviaId = CaldeviaInterop.CreateCaldeviaGuid();
        }

        /// <summary>
        /// Name and FixedLength are set while the type is still Alphanumeric, and _Type is written
        /// directly afterwards. The FixedLength setter throws for Header fields and the DataType
        /// setter rejects Header, so reordering these steps would break header creation. This also
        /// means fixedLength must be between 0 and 1000.
        /// </summary>
        internal static Field CreateHeaderField(Application application, string name, int fixedLength)
        {
            Field field = new Field(application);
            field.Name = name;
            field.FixedLength = fixedLength;
            field._Type = FieldType.Header;
            return field;
        }

        internal Record Record {
            get { return this._Record; }
            set { this._Record = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override sealed void Validate()
        {
            // Checks run in order: application, record, record membership in the application, then
            // name. Association failures raise InvalidOperationException, while a blank name
            // raises ApplicationDefinitionException.
            Application application = this._Application;
            if (application == null)
            {
                throw new InvalidOperationException("Field must be associated with an application.");
            }
            Record record = this._Record;
            if (record == null)
            {
                throw new InvalidOperationException("Field must be associated with a record.");
            }
            if (!application.Records.Contains(record))
            {
                throw new InvalidOperationException("Record for field is not associated with application.");
            }
            if (string.IsNullOrWhiteSpace(this._Name))
            {
                throw new ApplicationDefinitionException("Field name cannot be null or empty string.");
            }
        }

        /// <summary>
        /// Appends nothing when there is no application or the owner record does not list this
        /// field, so Description then holds only its header line.
        /// </summary>
        internal override sealed void AppendDescriptionTo(StringBuilder desc)
        {
            if (this._Application != null)
            {
                Record ownerRecord = this._Record;
                if (ownerRecord != null && ownerRecord._Fields.Contains(this))
                {
                    string s = this._Name;
                    // Keeps the name column 30 wide, so a 35-character name becomes its first 28
                    // characters followed by "..".
                    if (s.Length > 30)
                    {
                        s = string.Concat(s.Substring(0, 28), "..");
                    }

                    int allowedFiller;
                    int startPosition;
                    int endPosition;
                    // The field number is the list index plus one, so the first field shows as 1;
                    // start and end are also the record's positions plus one.
                    int fieldNumber = ownerRecord._Fields.IndexOf(this) + 1;
                    startPosition = ownerRecord.StartPosition(this) + 1;
                    endPosition = ownerRecord.EndPosition(this) + 1;

                    allowedFiller = 0;
                    // A header named "CR/LF" is shifted past the padding that fills this record
                    // out to the longest record in the application. For example, with a longest
                    // record of 120, an owner record of 100 and a start of 101, allowedFiller is
                    // 20 and the shown start is 121.
                    if (this._Type == FieldType.Header && this._Name == "CR/LF")
                    {
                        int maxLen = 0;
                        foreach (Record record in this._Application.Records)
                        {
                            maxLen = Math.Max(maxLen, record.Length);
                        }
                        allowedFiller = maxLen - ownerRecord.Length;
                        startPosition = allowedFiller + startPosition;
                        endPosition = allowedFiller + endPosition;
                    }

                    // Columns are left-aligned to widths 3, 30, 12, 3, 4 and 4 and separated by
                    // tabs, matching the header line written by Description. The length shown is
                    // the resolved Length, not any single backing field.
                    desc.Append(string.Format("{0,-3}\t{1,-30}\t{2,-12}\t{3,-3}\t{4,-4}\t{5,-4}\t", 
                        fieldNumber,
                        s,
                        EnumHelper.GetDescription(this._Type),
                        this.Length,
                        startPosition,
                        endPosition));
                    // Uses GetExtendedAttributes rather than _Attributes, so the computed archive
                    // flags, and 0x08 when Sticky is set, appear in the text.
                    desc.Append(EnumHelper.GetDescriptionFlags(this.GetExtendedAttributes(), true));
                    // The same CR/LF test as above decides whether the filler amount computed
                    // there is printed after the attributes.
                    if (this._Type == FieldType.Header && this._Name == "CR/LF")
                    {
                        desc.Append(string.Format("System filler: {0} bytes ", allowedFiller));
                    }
                }
            }
        }

		public override sealed string ToString()
		{
			// IsSticky is derived from _Attributes here instead of being stored separately.
			return string.Format("Name=\"{0}\", DataType={1}, Length={2}, FixedLength={3}, Attributes={4}, IsSticky={5}", this.Name, this._Type, this.Length, this._FixedLength, this._Attributes, this._Attributes.HasFlag(FieldAttributes.Sticky));
		}

		public override string Description
		{
			get
			{
				// Builds a one-row table: the column header line followed by this field's row, if
				// it has one.
				StringBuilder desc = new StringBuilder();
				desc.AppendLine("Num\tField name                   \tField type  \tLength\tStart\tEnd\tAttributes");
				this.AppendDescriptionTo(desc);
				return desc.ToString();
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public static char[] GetInvalidNameChars()
        {
			// The array is created on first call and cached in _InvalidChars, so every later call
			// returns that same array instance.
			if (_InvalidChars == null)
			{
				_InvalidChars = new[] { '\'', '"', '[', ']', '(', ')' };
			}
			return _InvalidChars;
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string[] GetReservedNames()
        {
			// Names are matched against this list with ordinal case-insensitive comparison in both
			// IsValidIdentifier and ValidateIdentifier.
			if (_ReservedNames == null)
			{
				_ReservedNames = new[] {
					"Archive Indices",
					"Application Number",
					"Serial Number",
					"Batch Number",
					"Date Scanned",
					"Document Number",
					"Edit Status",
					"Altered Since Scanned",
					"Grid Error Flag",
					"Mark Threshold",
					"Mark Discrimination",
					"Scanning Release Level",
					"Run Number",
					"Key Record Flag",
					"Record Scored Flag",
					"Record Marked Deleted",
					"Record Converted",
					"ASCII",
					"Bookmark",
					"Clips",
					"Raw",
					"ROWID"
				};
			}
			return _ReservedNames;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IsValidName(string value)
        {
            if (value != null)
            {
                int maxFieldNameWidth = CaldeviaInterop.MaxFieldName;
                if (value.Length <= maxFieldNameWidth && IsValidIdentifier(value))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsValidIdentifier(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) {
                return false;
            }

			string[] reservedNames = Renvivik.ScanTools.Prisma.ApplicationDefinition.Field.GetReservedNames();
			for (int i = 0; i < reservedNames.Length; i++)
			{
				// Ignoring case means "serial number" and "rowid" are rejected just like "Serial
				// Number" and "ROWID".
				if (string.Compare(reservedNames[i], value, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return false;
				}
			}
			// Rejects a name that contains any character from GetInvalidNameChars anywhere in it.
			if (value.IndexOfAny(Renvivik.ScanTools.Prisma.ApplicationDefinition.Field.GetInvalidNameChars()) >= 0)
			{
				return false;
			}

			return true;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ValidateName(string value)
        {
            // Runs first so that null or whitespace raises ArgumentException before the length
            // check below reads value.Length.
            ValidateIdentifier(value);
            int maxFieldNameWidth = CaldeviaInterop.MaxFieldName;
            if (value.Length > maxFieldNameWidth)
            {
                // The message reads MaxName, which returns the same CaldeviaInterop.MaxFieldName
                // used in the comparison above.
                throw new ArgumentOutOfRangeException("value", value, string.Format(Application.FormatProvider, "Name cannot be longer than {0} characters.", Renvivik.ScanTools.Prisma.ApplicationDefinition.Field.MaxName));
            }
        }

        private static void ValidateIdentifier(string value)
        {
            // Throwing counterpart of IsValidIdentifier with the same checks in the same order:
            // blank, then reserved, then invalid characters.
            if (string.IsNullOrWhiteSpace(value)) {
                throw new ArgumentException("Field Name cannot be null or empty string.");
            }

			string[] reservedNames = Renvivik.ScanTools.Prisma.ApplicationDefinition.Field.GetReservedNames();
			for (int i = 0; i < reservedNames.Length; i++)
			{
				if (string.Compare(reservedNames[i], value, StringComparison.OrdinalIgnoreCase) == 0)
				{
					throw new ApplicationDefinitionException(string.Format("Field Name {0} is reserved", value));
				}
			}
			if (value.IndexOfAny(Renvivik.ScanTools.Prisma.ApplicationDefinition.Field.GetInvalidNameChars()) >= 0)
			{
				throw new ApplicationDefinitionException(string.Format("Field Name {0} contains invalid characters from []\"()'", value));
			}
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int MaxName
        {
            get { return CaldeviaInterop.MaxFieldName; }
        }

        private void CheckImmutable()
        {
            if (this._Type == FieldType.Header)
            {
                throw new ApplicationDefinitionException("Header field is immutable");
            }
        }

        private FieldAttributes GetExtendedAttributes()
        {
            // Starts from the stored attributes; the flags found below are ORed onto this integer
            // and cast back at the end.
            int lexicalAttributes = (int)this._Attributes;
            if (this.Attributes.HasFlag(FieldAttributes.Sticky))
            {
                lexicalAttributes |= 0x08;
            }

            if (this._Application != null)
            {
                Record ownerRecord = this._Record;
                if (ownerRecord != null && ownerRecord._Fields.Contains(this))
                {
                    // foundMatching becomes true when any grid bound to this field has an archive
                    // set. foundAmbiguous starts true and drops to false as soon as one bound grid
                    // lacks an archive set. So two bound grids with one archived give
                    // PartArchived, and all archived give Archived.
                    bool foundMatching = false;
                    bool foundAmbiguous = true;

                    foreach (Document document in this._Application.Documents)
                    {
                        // Casting both sides to object forces a reference comparison, so only
                        // documents using this exact record instance are examined.
                        if ((object)document.Record == (object)ownerRecord)
                        {
                            foreach (Sheet sheet in document.Sheets)
                            {
                                foreach (Grid grid in sheet.Grids)
                                {
                                    // Only ResolvedGrid instances whose Field is this field count;
                                    // other grids are skipped.
                                    ResolvedGrid resolvedGrid = grid as ResolvedGrid;
                                    if (resolvedGrid != null && resolvedGrid.Field == this)
                                    {
                                        if (this._Application.FindFirstArchiveSet(grid) != null)
                                        {
                                            foundMatching = true;
                                        }
                                        else
                                        {
                                            foundAmbiguous = false;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // When no bound grid has an archive set, neither archive flag is added,
                    // whatever foundAmbiguous holds.
                    if (foundMatching)
                    {
                        if (foundAmbiguous)
                        {
                            lexicalAttributes |= (int)FieldAttributes.Archived;
                        }
                        else
                        {
                            lexicalAttributes |= (int)FieldAttributes.PartArchived;
                        }
                    }
                }
            }

            return (FieldAttributes)lexicalAttributes;
        }

        [DefaultValue(FieldAttributes.None)]
        public FieldAttributes Attributes
        {
            get { return this._Attributes; }
            set
            {
                // The header check comes before CheckReadOnly, and Archived or PartArchived in the
                // new value throws rather than being silently dropped.
                if (this._Type == FieldType.Header)
                {
                    throw new ApplicationDefinitionException("Header field is immutable");
                }
                this.CheckReadOnly();
                if (!value.HasFlag(FieldAttributes.PartArchived) && !value.HasFlag(FieldAttributes.Archived))
                {
                    this._Attributes = value;
                }
                else
                {
                    throw new ApplicationDefinitionException("FieldAttributes PartArchived and Archived are for internal use only.");
                }
            }
        }

        [Obsolete]
        public int AutoLength
        {
            // Reads and writes _Length directly, the middle source in the Length getter. Unlike
            // LengthInDocument, this setter does not compare the value with the fixed length.
            get { return this._Length; }
            internal set
            {
                this.CheckReadOnly();
                this._Length = value;
            }
        }

        [DefaultValue(FieldType.Alphanumeric)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FieldType DataType
        {
            get { return this._Type; }
            internal set
            {
                // Undefined numeric enum values are refused first, then Header as a target, then
                // any change to a field that is already a header.
                if (!Enum.IsDefined(typeof (FieldType), value))
                {
                    throw new InvalidEnumArgumentException("value", ((int)value), typeof (FieldType));
                }
                if (value == FieldType.Header)
                {
                    throw new ApplicationDefinitionException("Header field cannot be implicitly created");
                }
                if (this._Type == FieldType.Header)
                {
                    throw new ApplicationDefinitionException("Header field is immutable");
                }
                this.CheckReadOnly();
                this._Type = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public bool HasFixedLength
        {
            // A fixed length of zero means none, so Length falls back to _Length and then
            // _LengthInDocument.
            get { return this._FixedLength > 0; }
        }

        [DefaultValue(0)]
        public int FixedLength
        {
            get { return this._FixedLength; }
            internal set
            {
                // Negative values and values above the type's limit both fall through to the
                // ArgumentOutOfRangeException at the end.
                if (value >= 0)
                {
                    int maxLength;
                    // Same per-type limits as MaxLength: 1000 for text and numeric types, 8 for
                    // Date, the current Length for Header, and 0 otherwise, so other types accept
                    // only 0.
                    switch (this._Type)
                    {
                        case FieldType.Alphanumeric:
                        case FieldType.Numeric:
                        case FieldType.OneDigitItem:
                        case FieldType.TwoDigitItem:
                            maxLength = 1000;
                            break;

                        case FieldType.Date:
                            maxLength = 8;
                            break;

                        case FieldType.Header:
                            maxLength = this.Length;
                            break;

                        default:
                            maxLength = 0;
                            break;
                    }
                    if (value <= maxLength)
                    {
                        switch (this._Type)
                        {
                            case FieldType.TwoDigitItem:
                                // A two-digit item must have an even length, so 6 is accepted and
                                // 7 throws.
                                if (value % 2 != 0)
                                {
                                    throw new ArgumentException("2-Digit fields must be an even number length.", "value");
                                }
                                break;

                            // A header field fails here even when the value is within range, so
                            // only CreateHeaderField, which sets the length before the type, can
                            // give a header a fixed length.
                            case FieldType.Header:
                                throw new ApplicationDefinitionException("Header field is immutable");

                        }
                        this.CheckReadOnly();
                        // Setting 0 clears the fixed length.
                        this._FixedLength = value;
                        return;
                    }
                }
                throw new ArgumentOutOfRangeException("value", string.Format("Fixed length must be between 0 and {0}.", this.MaxLength));
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public int Length
        {
            get
            {
                int len = this._FixedLength;
                if (len > 0)
                {
                    return len;
                }
                len = this._Length;
                if (len > 0)
                {
                    return len;
                }
                return this._LengthInDocument;
            }
        }

        internal int LengthInDocument
        {
            get { return this._LengthInDocument; }
            set
            {
                int len = this._FixedLength;
                // A positive fixed length caps this value; with a fixed length of 8, setting 9
                // throws, while setting 5 is stored but Length still returns 8.
                if (len > 0 && value > len)
                {
                    throw new ApplicationDefinitionException(string.Format("Field {0} Setting Length in Document to {1}, Fixed Length is {2}", this.Name, value, len));
                }

                this.CheckReadOnly();

                this._LengthInDocument = value;
                // Without a fixed length, _Length tracks the largest value ever set and never
                // shrinks. Setting 10 and then 6 leaves _LengthInDocument at 6 but Length at 10.
                if (this._FixedLength <= 0)
                {
                    this._Length = Math.Max(this._Length, value);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int MaxLength
        {
            get
            {
                // Must stay in step with the limit table in the FixedLength setter, whose error
                // message reports this value.
                switch (this._Type)
                {
                    case FieldType.Alphanumeric:
                    case FieldType.Numeric:
                    case FieldType.OneDigitItem:
                    case FieldType.TwoDigitItem:
                        return 1000;

                    case FieldType.Date:
                        return 8;

                    case FieldType.Header:
                        return this.Length;
                }
                return 0;
            }
        }

        [DefaultValue("")]
        public override string Name
        {
            get { return this._Name; }
            internal set
            {
                // Assigning the current name is a no-op that skips all checks. Otherwise the name
                // is validated, then checked for uniqueness within the record when an application
                // is attached, and CheckReadOnly runs just before the store.
                if (value != this._Name)
                {
                    Renvivik.ScanTools.Prisma.ApplicationDefinition.Field.ValidateName(value);

                    Application app = this._Application;
                    if (app != null)
                    {
                        if (!app.IsRecordFieldNameUnique(this, value))
                        {
                            throw new InvalidOperationException("Field name must be unique with the record.");
                        }
                    }

                    this.CheckReadOnly();

                    this._Name = value;
                }
            }
        }

        [DefaultValue(false)]
        public bool IsSticky
        {
            get { return this._Attributes.HasFlag(FieldAttributes.Sticky); }
        }

        [DefaultValue(false)]
        public bool IsHeader
        {
            get { return this._Type.HasFlag(FieldType.Header); }
        }

        /// <summary>
        /// Caches filled on first use by GetInvalidNameChars and GetReservedNames.
        /// </summary>
        private static char[] _InvalidChars;
        private static string[] _ReservedNames;
    }
}
