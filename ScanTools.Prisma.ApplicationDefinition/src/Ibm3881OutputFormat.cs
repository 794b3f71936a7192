/*
 * Holds the settings of an IBM 3881 output format and a map from documents to form format types,
 * and writes them out as a readable description. Property setters call CheckReadOnly before
 * storing. OutputMultiple and RecordDelimiter also check their value first, and they do this
 * before the read-only check. Entries go into the form format map only through InsertFormFormat,
 * which checks them against the associated application, and Validate later checks that each mapped
 * document still belongs to it. AppendDescriptionTo writes one line per setting and then the
 * description of each converted record.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;

#endregion

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    /// <summary>
    /// IBM 3881-style output. It defaults to EBCDIC with no record delimiter. It also keeps a
    /// per-document map of form formats, limited to MaxDocumentFormFormats entries.
    /// </summary>
    [DebuggerDisplay("SelectOnFlag={SelectOnFlag}, SerialNumbering={SerialNumbering}, OutputMultiple={OutputMultiple}, InputMultiple={InputMultiple}, CharacterSet={CharacterSet}, RecordDelimiter={RecordDelimiter}")]
    public sealed class Ibm3881OutputFormat : OutputFormat
    {
        #region Instance Constants

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly int MaxMultipleLength = 1;

        /// <summary>
        /// Read by InsertFormFormat, which refuses a new entry once the map already holds this many
        /// documents.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static readonly int MaxDocumentFormFormats = 255;

        #endregion

        #region Instance Enums
        /// <summary>
        /// The seven named values run from 0 to 6. Each alias below has the same numeric value as
        /// its partner, so a stored SingleBlockAlpha cannot be told apart from Alternate2. Only the
        /// primary names carry Description attributes.
        /// </summary>
        public enum FormFormatType
        {
            [Description("Basic")]
            Basic,
            [Description("Alternate 1")]
            Alternate1,
            [Description("Alternate 2")]
            Alternate2,
            [Description("Alternate 3")]
            Alternate3,
            [Description("Alternate 4")]
            Alternate4,
            [Description("Alternate 5")]
            Alternate5,
            [Description("Alternate 6")]
            Alternate6,
            // Other names that callers use.
            SingleBlockNumeric = Basic,
            SingleLevelNumeric = Alternate1,
            SingleBlockAlpha = Alternate2,
            SingleLevelAlpha = Alternate3,
            AlphaNumeric = Alternate4,
            MultipleLevelNumeric = Alternate5,
            MultipleBlockNumeric = Alternate6
        }

        /// <summary>
        /// Values are None = 0, Pocket = 1 and Edit = 2. Off is an alias with the same value as
        /// None. The Edit member is described as the pass flag.
        /// </summary>
        public enum SelectFlag
        {
            [Description("None")]
            None,
            [Description("Pocket flag (NCS Header position 29)")]
            Pocket,
            [Description("Pass flag (NCS Header position 22)")]
            Edit,
            // Other names that callers use.
            Off = None
        }
        #endregion

        #region Construction

        /// <summary>
        /// Defaults: '*' marks a multiple mark on input, '?' marks one on output, serial numbering
        /// is off, and selection uses the pocket flag.
        /// </summary>
        internal Ibm3881OutputFormat(ConversionProfile conversionProfile)
            : base(conversionProfile, OutputFormatType.Ibm3881)
        {
            // Keys are matched with Document's own Equals and GetHashCode. The map starts empty,
            // so AddFormFormat's first append uses index 0.
            _DocumentFormFormats = new Dictionary<Document, FormFormatType>();
            // The converted record collection is created once, here, and is shared with the same
            // conversion profile as the format.
            _ConvertedRecords = new ConvertedRecordCollection<Ibm3881ConvertedRecord>(conversionProfile);
            _CharacterSet = CharacterSetType.EBCDIC;
            _InputMultiple = '*';
            _OutputMultiple = '?';
            _SerialNumbering = false;
            _SelectOnFlag = SelectFlag.Pocket;
            _RecordDelimiter = ControlCharacters.None;
        }

        /// <summary>
        /// Factory for the assembly. It has no logic of its own beyond calling the internal
        /// constructor.
        /// </summary>
        internal static Ibm3881OutputFormat CreateNew(ConversionProfile conversionProfile)
        {
            return new Ibm3881OutputFormat(conversionProfile);
        }

        #endregion

        #region Converted Records Property

        /// <summary>
        /// Content visibility makes designer serialization write the items of the collection
        /// instead of replacing the property. The property has no setter, so callers change the
        /// records only through the collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ConvertedRecordCollection<Ibm3881ConvertedRecord> ConvertedRecords
        {
            get { return _ConvertedRecords; }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "NEEDS HIGH COUPLING DUE TO LITERALLY ALL THE STRINGS!")]
        internal sealed override void AppendDescriptionTo(StringBuilder desc)
        {
            // The settings are written in a fixed order, each as one formatted resource string
            // followed by a line break: character set, record delimiter, serial numbering, select
            // flag, input multiple, output multiple.
            desc.AppendFormat(Properties.Resources.ODE_OutFormat_CharSet, EnumHelper.GetDescription(_CharacterSet));
            desc.AppendLine();
            desc.AppendFormat(Properties.Resources.ODE_OutFormat_RecDelimiter, FriendlyDelimiter(_RecordDelimiter));
            desc.AppendLine();
            desc.AppendFormat(Properties.Resources.ODE_OutFormat_SerialNumbering, (_SerialNumbering) ? Properties.Resources.Yes : Properties.Resources.No);
            desc.AppendLine();
            desc.AppendFormat(Properties.Resources.ODE_OutFormat_SelectOnFlag, EnumHelper.GetDescription(_SelectOnFlag));
            desc.AppendLine();
            // The input mark uses a different helper from the output mark. That helper shows code
            // 0 as "None" and does not use the special labels for '?' and '|'.
            desc.AppendFormat(Properties.Resources.ODE_OutFormat_InputMultiple, FriendlyDelimiterInputMultiple(_InputMultiple));
            desc.AppendLine();
            desc.AppendFormat(Properties.Resources.ODE_OutFormat_OutputMultiple, FriendlyDelimiter(_OutputMultiple));
            desc.AppendLine();

            // Each converted record is preceded by a blank line and appends its own text. With no
            // records, the output ends after the output multiple line.
            foreach (Ibm3881ConvertedRecord convRec in _ConvertedRecords)
            {
                desc.AppendLine();
                convRec.AppendDescriptionTo(desc);
            }
        }

        #endregion

        #region ToString Override

        public sealed override string ToString()
        {
            // Lists the same six settings in the same order as DebuggerDisplay. It does not
            // include converted records or form formats.
            return string.Format(
                "SelectOnFlag={0}, SerialNumbering={1}, OutputMultiple={2}, InputMultiple={3}, CharacterSet={4}, RecordDelimiter={5}",
                _SelectOnFlag, _SerialNumbering, _OutputMultiple, _InputMultiple, _CharacterSet, _RecordDelimiter);
        }

        #endregion

        /// <summary>
        /// This DefaultValue is a string, while the default set in the constructor is an enum
        /// value. Code that compares against DefaultValue will never find them equal.
        /// </summary>
        [DefaultValue("CharacterSetType::EBCDIC")]
        public CharacterSetType CharacterSet
        {
            get
            {
                return _CharacterSet;
            }
            set
            {
                // The character set is not validated, so any CharacterSetType value is stored once
                // the read-only check passes.
                CheckReadOnly();
                _CharacterSet = value;
            }
        }

        /// <summary>
        /// DefaultValue 42 is the character code of '*', the value the constructor assigns.
        /// </summary>
        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes", Justification = "VB6 COM shim is acceptable.")]
        [SuppressMessage("Microsoft.Interoperability", "CA1402:AvoidOverloadsInComVisibleTypes", Justification = "VB6 COM shim is acceptable.")]
        [DefaultValue(42)]
        public char InputMultiple
        {
            // U2 marshalling passes the char to COM callers as a 16-bit unsigned value.
            [return: MarshalAs(UnmanagedType.U2)]
            get
            {
                return _InputMultiple;
            }
            // Any character is accepted here. FriendlyDelimiterInputMultiple only allows 0 to 255,
            // so AppendDescriptionTo throws for a higher value.
            [param: MarshalAs(UnmanagedType.U2)]
            set
            {
                CheckReadOnly();
                _InputMultiple = value;
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "NEEDS HIGH COUPLING DUE TO LITERALLY ALL THE STRINGS!")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Explicitly valid value check.")]
        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "Status messages should be lower case.")]
        [SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength", Justification = "Using IsNullOrEmpty() causes no style warnings.")]
        private static string FriendlyDelimiter([MarshalAs(UnmanagedType.U2)] char delimiter)
        {
            // Maps a mark character to a label. For example, '?' gives "EBCDIC 3F", and any
            // character other than '?' and '|' falls through to the generic format.
            if (delimiter == '?')
            {
                return "EBCDIC 3F";
            }
            // The '|' setting is shown to users with this label instead of its own glyph.
            if (delimiter == '|')
            {
                return "At Symbol (@)";
            }
            // Shows the glyph and its numeric code. For example, '*' gives "* (value 42)" and '#'
            // gives "# (value 35)".
            return string.Format("{0} (value {1})", delimiter, (uint)delimiter);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Validated by helper method.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by helper method.")]
        [SuppressMessage("Microsoft.Performance", "CA1820:TestForEmptyStringsUsingStringLength", Justification = "Using IsNullOrEmpty() causes no style warnings.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Validated in helper method.")]
        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "Status messages should be lower case.")]
        private static string FriendlyDelimiterInputMultiple([MarshalAs(UnmanagedType.U2)] char delimiter)
        {
            // A zero character stands for "no input multiple mark" and is labelled "None" instead
            // of being printed as a control character.
            if (delimiter == 0)
            {
                return "None";
            }
            if (delimiter >= 0 && delimiter <= 255)
            {
                // For example, the default '*' gives "* (value 42)".
                return string.Format("{0} (value {1})", delimiter, (uint)delimiter);
            }
            // Reached for any code from 256 up. For example, (char)256 throws ArgumentException
            // naming the "delimiter" parameter.
            throw new ArgumentException("Must be between 0 and 255", "delimiter");
        }

        [SuppressMessage("Microsoft.Interoperability", "CA1407:AvoidStaticMembersInComVisibleTypes", Justification = "VB6 COM shim is acceptable.")]
        [SuppressMessage("Microsoft.Interoperability", "CA1402:AvoidOverloadsInComVisibleTypes", Justification = "VB6 COM shim is acceptable.")]
        [DefaultValue(63)]
        public char OutputMultiple
        {
            [return: MarshalAs(UnmanagedType.U2)]
            get
            {
                return _OutputMultiple;
            }
            [param: MarshalAs(UnmanagedType.U2)]
            set
            {
                // Only '?' and '|' are accepted. Anything else throws before the read-only check.
                if ((value != '?') && (value != '|'))
                {
                    throw new ArgumentException("value");
                }
                CheckReadOnly();
                _OutputMultiple = value;
            }
        }

        /// <summary>
        /// Defaults to false in the constructor, which matches this attribute.
        /// </summary>
        [DefaultValue(false)]
        public bool SerialNumbering
        {
            // U1 marshalling passes the flag to COM callers as a single byte instead of a
            // four-byte BOOL.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return _SerialNumbering;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                CheckReadOnly();
                _SerialNumbering = value;
            }
        }

        /// <summary>
        /// Pocket is the default selection flag, matching the constructor.
        /// </summary>
        [DefaultValue(SelectFlag.Pocket)]
        public Ibm3881OutputFormat.SelectFlag SelectOnFlag
        {
            get
            {
                return _SelectOnFlag;
            }
            set
            {
                CheckReadOnly();
                _SelectOnFlag = value;
            }
        }

        [DefaultValue(ControlCharacters.None)]
        public string RecordDelimiter
        {
            get
            {
                return _RecordDelimiter;
            }
            set
            {
                // A null value is rejected before any length check. An empty string passes both
                // checks and is stored, since its length 0 never exceeds MaxDelimiterLength.
                if (value == null)
                {
                    throw new ArgumentNullException("RecordDelimiter");
                }
                if (value.Length > MaxDelimiterLength)
                {
                    // Too long a value raises ArgumentNullException, the same as in the text
                    // format.
                    throw new ArgumentNullException(string.Format(
                        "RecordDelimiter length cannot be greater than {0}.", MaxDelimiterLength));
                }
                // As in the other validating setters, a bad value is reported even when the format
                // is read-only. Only a valid value reaches CheckReadOnly.
                CheckReadOnly();
                _RecordDelimiter = value;
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Not meant for public use, property used by serializer.")]
        [DefaultValue("FormFormatType::Basic")]
        public ReadOnlyDictionary<Document, FormFormatType> DocumentFormFormats
        {
            get
            {
                // Each call returns a new read-only wrapper around the live map, not a copy. Later
                // adds and removes show through wrappers that callers already hold, but the
                // wrapper itself cannot be used to change the map.
                return new ReadOnlyDictionary<Document, FormFormatType>(_DocumentFormFormats);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddFormFormat(Document document, FormFormatType ffType)
        {
            // Passing Count as the index means "append". The index only matters for range
            // checking, because a Dictionary keeps no position.
            InsertFormFormat(_DocumentFormFormats.Count, document, ffType);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearFormFormats()
        {
            CheckReadOnly();
            _DocumentFormFormats.Clear();
        }

        /// <summary>
        /// The checks run in this order: null document, index range, 255-entry cap, associated
        /// application, membership in that application, duplicate key, then read-only. The first
        /// failure throws, and nothing is added. indexAt is only range-checked: with 3 entries, 0
        /// through 3 pass and 4 throws. Whichever index passes, the entry goes into an unordered
        /// dictionary.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InsertFormFormat(int indexAt, Document document, FormFormatType ffType)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            // Count itself is accepted as an index, although the error message says the index must
            // be below it.
            if (indexAt < 0 || indexAt > _DocumentFormFormats.Count)
            {
                // The exception keeps the rejected index as its actual value, so the caller can
                // see what was passed.
                throw new ArgumentOutOfRangeException("indexAt", indexAt, string.Format(Application.FormatProvider,
                    "indexAt argument must be greater than or equal to 0 and less than {0}.",
                    _DocumentFormFormats.Count));
            }
            // Caps the map at MaxDocumentFormFormats (255) entries. With 255 already present, any
            // add fails.
            if (_DocumentFormFormats.Count >= MaxDocumentFormFormats)
            {
                throw new InvalidOperationException(string.Format("Max number of document form formats exceeded ({0}).", MaxDocumentFormFormats));
            }
            // The document must belong to the associated application, so a format without an
            // application cannot take entries.
            var app = _Application;
            if (app == null)
            {
                throw new InvalidOperationException("Ibm3881 output format is not associated with an application.");
            }
            // The document has to be one of the application's own documents. A Document from
            // another application is rejected even if it is equal in other respects.
            if (!app.Documents.Contains(document))
            {
                throw new InvalidOperationException("Document was not found in this application.");
            }
            // Duplicates are caught here with InvalidOperationException, so Dictionary.Add below
            // never throws its own ArgumentException for a repeated key.
            if (_DocumentFormFormats.ContainsKey(document))
            {
                throw new InvalidOperationException("Document already exists in form formats collection.");
            }

            // Read-only is checked last, so argument and state errors are reported first even on a
            // read-only format.
            CheckReadOnly();

            // The form format type is stored as given. Because alias values equal their partners,
            // either name stores the same entry.
            _DocumentFormFormats.Add(document, ffType);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RemoveFormFormat(Document document)
        {
            // A null document throws before the map is searched, because Dictionary.ContainsKey
            // would reject a null key.
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            // A document that is not in the map throws instead of being ignored.
            if (!_DocumentFormFormats.ContainsKey(document))
            {
                throw new InvalidOperationException("Document not found in document form formats collection.");
            }

            // The read-only check comes after the lookup, so removing an absent document from a
            // read-only format reports "not found" rather than the read-only error.
            CheckReadOnly();

            _DocumentFormFormats.Remove(document);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Explicitly valid value check first.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Validated by FriendlyDelimiterInputMultiple.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated by FriendlyDelimiterInputMultiple.")]
        public sealed override void Validate()
        {
            // index is the 1-based position of the key in the dictionary's enumeration order. The
            // first key checked reports 1, the second 2, and so on.
            var index = 0;
            foreach (var document in _DocumentFormFormats.Keys)
            {
                ++index;
                // This reads _Application without a null check, unlike InsertFormFormat. A
                // detached format with entries throws NullReferenceException here.
                if (_Application.Documents.Contains(document))
                {
                    continue;
                }
                // Validation stops at the first document that is no longer in the application. An
                // empty map, or one whose documents are all present, returns without throwing.
                throw new ApplicationDefinitionException(string.Format(OutputFormat.FormatProvider,
                    "Document {0} in IBM3881 output format is not associated with the application.", index));
            }
        }

        #region Fields
        /// <summary>
        /// Both collections are internal, so code in this assembly can change them directly. Doing
        /// so skips the membership, cap, duplicate and read-only checks that the public members
        /// apply.
        /// </summary>
        internal Dictionary<Document, FormFormatType> _DocumentFormFormats;
        internal ConvertedRecordCollection<Ibm3881ConvertedRecord> _ConvertedRecords;
        private CharacterSetType _CharacterSet;
        /// <summary>
        /// Default '*' from the constructor. For the description this character must stay within 0
        /// to 255.
        /// </summary>
        private char _InputMultiple;
        /// <summary>
        /// The setter keeps this at '?' or '|'. The constructor starts it at '?'.
        /// </summary>
        private char _OutputMultiple;
        private bool _SerialNumbering;
        private SelectFlag _SelectOnFlag;
        /// <summary>
        /// Never null once set through the property. The constructor sets it to
        /// ControlCharacters.None.
        /// </summary>
        private string _RecordDelimiter;
        #endregion
    }
}
