/*
 * Builds and saves conversion profiles for a scanning application definition through a fluent
 * wrapper around the definition library's profile object. A typed constructor first checks that
 * the new profile's name does not clash with existing profiles. It then creates the underlying
 * profile, hands a format-specific options object to the caller's callback, and calls Accept.
 * Accept passes that object's visitor to the underlying profile. The matching Visit method then
 * runs a lambda that copies the buffered options onto the real output format and adds one
 * converted record per selected application record. Commit writes a finished profile to disk
 * beside the application file.
 */
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    public sealed class ConversionProfile
    {
        /// <summary>
        /// Application that owns the profile; the constructor uses it to check existing profile
        /// names and to create the new profile.
        /// </summary>
        private Renvivik.ScanTools.Prisma.ApplicationDefinition.Application App;
        /// <summary>
        /// Library profile object being configured; the output format wrapper built in each typed
        /// constructor writes into this same instance.
        /// </summary>
        private Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile Underlying;

        /// <summary>
        /// Saves the profile as "&lt;Name&gt;.CaldeviaCnvPrf" in the folder of the application file.
        /// With no name, the application file's base name is used and written back onto the
        /// profile, e.g. "C:\Apps\Survey.app" gives "C:\Apps\Survey.CaldeviaCnvPrf".
        /// </summary>
        internal static void Commit(String appFile, Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile underlying)
        {
            // A null, empty or whitespace name counts as missing, so the name is taken from the
            // application file and kept on the profile.
            if (String.IsNullOrWhiteSpace(underlying.Name))
            {
                underlying.Name = System.IO.Path.GetFileNameWithoutExtension(appFile);
            }
            // GetDirectoryName of a bare file name such as "Survey.app" is empty, so Combine then
            // yields the relative path "Survey.CaldeviaCnvPrf".
            underlying.SaveToFile(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(appFile), String.Concat(underlying.Name, ".CaldeviaCnvPrf")));
        }

        /// <summary>
        /// Used only by Singleton, which wraps an existing profile instead of creating one.
        /// </summary>
        private ConversionProfile()
        {
        }

        /// <summary>
        /// Looks up the application's existing profile by name rather than creating one; no name
        /// checks run and no output format is built or accepted.
        /// </summary>
        internal static ConversionProfile Singleton(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, String conversionProfile)
        {
            return new ConversionProfile()
            {
                App = app,
                Underlying = app.ConversionProfile(conversionProfile)
            };
        }

        /// <summary>
        /// Creates a new underlying profile of the given type after three checks against the
        /// application's existing profiles. With no name, the app must have no profiles at all.
        /// With a name, the app must not hold exactly one unnamed profile, and no profile may
        /// already carry that name. E.g. with one profile named "A": no name throws, "B" passes,
        /// "A" throws.
        /// </summary>
        internal ConversionProfile(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, OutputFormatType outputFormatType, String conversionProfile = null)
        {
            if (String.IsNullOrWhiteSpace(conversionProfile) && app.ConversionProfiles.Count > 0)
            {
                throw new InvalidOperationException("Cannot implicitly create a conversion profile. Application already has a conversion profile.");
            }
            if (!String.IsNullOrWhiteSpace(conversionProfile) && app.ConversionProfiles.Count == 1 && String.IsNullOrWhiteSpace(app.ConversionProfiles[0].Name))
            {
                throw new InvalidOperationException(String.Concat("Cannot create conversion profile '", conversionProfile, "'. Application already has an implicitly created/named singleton conversion profile."));
            }
            // Exact, case-sensitive comparison against every existing profile name.
            if (app.ConversionProfiles.Any((cp) => cp.Name == conversionProfile))
            {
                throw new InvalidOperationException(String.Concat("Cannot create conversion profile '", conversionProfile, "'. Application already has a conversion profile with this name."));
            }
            App = app;
            Underlying = App.NewConversionProfile(outputFormatType);
            // The name is stored as given, so an implicit profile keeps a null or blank name until
            // Commit fills it from the application file name.
            Underlying.Name = conversionProfile;
        }

        internal ConversionProfile(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, Action<DelimitedAscii> more, String conversionProfile = null)
            : this(app, OutputFormatType.DelimitedAscii, conversionProfile)
        {
            // The chained constructor has already run the name checks and created the profile. The
            // callback sets options on this object, and Accept must come after it because Accept
            // is what copies those options onto the underlying format.
            DelimitedAscii outputFormat = new DelimitedAscii(Underlying);
            more(outputFormat);
            outputFormat.Accept();
        }

        /// <summary>
        /// Same sequence as the delimited constructor, for the fixed-width format.
        /// </summary>
        internal ConversionProfile(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, Action<Fixed> more, String conversionProfile = null)
            : this(app, OutputFormatType.Fixed, conversionProfile)
        {
            Fixed outputFormat = new Fixed(Underlying);
            more(outputFormat);
            outputFormat.Accept();
        }

        /// <summary>
        /// Same sequence as the delimited constructor, for the SPSS format.
        /// </summary>
        internal ConversionProfile(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, Action<Spss> more, String conversionProfile = null)
            : this(app, OutputFormatType.Spss, conversionProfile)
        {
            Spss outputFormat = new Spss(Underlying);
            more(outputFormat);
            outputFormat.Accept();
        }

        /// <summary>
        /// Same sequence as the delimited constructor, for the dossier format.
        /// </summary>
        internal ConversionProfile(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, Action<Dossier> more, String conversionProfile = null)
            : this(app, OutputFormatType.Dossier, conversionProfile)
        {
            Dossier outputFormat = new Dossier(Underlying);
            more(outputFormat);
            outputFormat.Accept();
        }

        /// <summary>
        /// Same sequence as the delimited constructor, for the IBM 3881 format.
        /// </summary>
        internal ConversionProfile(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app, Action<Ibm3881> more, String conversionProfile = null)
            : this(app, OutputFormatType.Ibm3881, conversionProfile)
        {
            Ibm3881 outputFormat = new Ibm3881(Underlying);
            more(outputFormat);
            outputFormat.Accept();
        }

        /// <summary>
        /// Upper length bound for DelimitedAscii.FieldDelimiter; strings of up to 9 characters
        /// pass.
        /// </summary>
        public static int MaxFieldDelimiter { get; } = 9;
        /// <summary>
        /// Upper length bound shared by every RecordDelimiter setter in the format classes below.
        /// </summary>
        public static int MaxRecordDelimiter { get; } = 9;

        /// <summary>
        /// Visitor handed to the underlying profile's Accept. Each constructor wraps its typed
        /// callback in a single Builder delegate that casts the incoming format with as. Every
        /// Visit overload forwards to that same delegate.
        /// </summary>
        internal class OutputFormatVisitor : Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile.IOutputFormatVisitor
        {
            #region Visitor Pattern
            /// <summary>
            /// Only one delegate is stored, so an instance serves the one format type chosen by the
            /// constructor that built it.
            /// </summary>
            private Action<Renvivik.ScanTools.Prisma.ApplicationDefinition.OutputFormat> Builder;

            internal OutputFormatVisitor(Action<DelimitedAsciiOutputFormat> builder)
            {
                Builder = (o) => builder(o as DelimitedAsciiOutputFormat);
            }

            public void Visit(DelimitedAsciiOutputFormat outputFormat)
            {
                Builder(outputFormat);
            }

            internal OutputFormatVisitor(Action<SpssOutputFormat> builder)
            {
                Builder = (o) => builder(o as SpssOutputFormat);
            }

            public void Visit(SpssOutputFormat outputFormat)
            {
                Builder(outputFormat);
            }

            internal OutputFormatVisitor(Action<FixedOutputFormat> builder)
            {
                Builder = (o) => builder(o as FixedOutputFormat);
            }

            public void Visit(FixedOutputFormat outputFormat)
            {
                Builder(outputFormat);
            }

            internal OutputFormatVisitor(Action<DossierOutputFormat> client)
            {
                Builder = (o) => client(o as DossierOutputFormat);
            }

            public void Visit(DossierOutputFormat outputFormat)
            {
                Builder(outputFormat);
            }

            internal OutputFormatVisitor(Action<Ibm3881OutputFormat> builder)
            {
                Builder = (o) => builder(o as Ibm3881OutputFormat);
            }

            public void Visit(Ibm3881OutputFormat outputFormat)
            {
                Builder(outputFormat);
            }
            #endregion
        }

        /// <summary>
        /// Base for the option objects given to the constructor callbacks. It keeps the caller's
        /// record and field selection in Records. Nothing reaches the underlying format's converted
        /// records until the subclass visitor runs Build.
        /// </summary>
        public class OutputFormat
        {
            #region Underlying
            internal Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile Underlying;

            /// <summary>
            /// Set by every subclass constructor; Accept passes it to the underlying profile.
            /// </summary>
            internal OutputFormatVisitor Builder;

            /// <summary>
            /// Fills in a selection only when the caller chose no records: every application
            /// record, each with all its convertible fields. SPSS stops after the first record,
            /// because its ValidateConvertedRecord throws once any record is present, so a second
            /// ConvertedRecord call would fail.
            /// </summary>
            internal void IncludeDefaultRecords()
            {
                if (Records.Count < 1)
                {
                    foreach (Renvivik.ScanTools.Prisma.ApplicationDefinition.Record record in Underlying.Application.Records)
                    {
                        ConvertedRecord(record.Name);
                        if (this is Spss)
                        {
                            // Cannot have more than 1 d file
                            break;
                        }
                    }
                }
            }

            #endregion

            /// <summary>
            /// Maps record name to chosen field names. Keys decide which application records get
            /// converted. The field sequence is stored as passed in and enumerated again in Build.
            /// </summary>
            internal Dictionary<String, IEnumerable<String>> Records = new Dictionary<String, IEnumerable<String>>();

            internal OutputFormat(Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile underlying)
            {
                Underlying = underlying;
            }


            /// <summary>
            /// Unlike the subclass options, this setter and NcsHeaderYearFormat write straight to
            /// the underlying profile at call time rather than during Accept. Calling
            /// SuppressDataFile() with no argument sets false.
            /// </summary>
            public OutputFormat SuppressDataFile(Boolean value = false)
            {
                Underlying.SuppressDataFile = value;
                return this;
            }

            public OutputFormat NcsHeaderYearFormat(Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile.YearFormatType value = Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile.YearFormatType.TwoDigits)
            {
                Underlying.NcsHeaderYearFormat = value;
                return this;
            }

            /// <summary>
            /// Hook run before each record selection is stored; the base allows any number of
            /// records, and Spss overrides it to allow just one.
            /// </summary>
            protected virtual void ValidateConvertedRecord()
            {
                return;
            }

            /// <summary>
            /// Resolves the record by name and checks every field name through FieldInRecord. The
            /// results are discarded, so the calls serve only as checks. With an empty field list,
            /// only the record lookup runs.
            /// </summary>
            private void ValidateRecord(String record, IEnumerable<String> fields)
            {
                Renvivik.ScanTools.Prisma.ApplicationDefinition.Record rec = Underlying.Application.Record(record);
                foreach (String fieldName in fields)
                {
                    rec.FieldInRecord(fieldName);
                }
            }

            /// <summary>
            /// Lists the fields of a record that can be converted: all non-demographic fields, plus
            /// the demographic field named "NCS Header". E.g. fields NCS Header (demographic), Age
            /// (demographic) and Q1 (not demographic) give ["NCS Header", "Q1"].
            /// </summary>
            private String[] AllConvertableFields(String record)
            {
                return Underlying.Application.Record(record).Fields.Where((f) => (f.DataType != FieldType.Demographic || f.Name == "NCS Header")).Select((f) => f.Name).ToArray();
            }

            /// <summary>
            /// Validates, then stores the selection, replacing any earlier one for the same record
            /// name. An empty sequence means all convertible fields. Count() enumerates the
            /// sequence here, and Build enumerates it again later.
            /// </summary>
            public OutputFormat ConvertedRecord(String record, IEnumerable<String> fields)
            {
                ValidateRecord(record, fields);
                ValidateConvertedRecord();
                if (fields.Count() < 1)
                {
                    fields = AllConvertableFields(record);
                }
                Records[record] = fields;
                return this;
            }

            /// <summary>
            /// Same steps as the IEnumerable overload. Calling ConvertedRecord("R") with no field
            /// names passes an empty array and so selects every convertible field of R.
            /// </summary>
            public OutputFormat ConvertedRecord(String record, params String[] fields)
            {
                ValidateRecord(record, fields);
                ValidateConvertedRecord();
                if (fields.Length < 1)
                {
                    fields = AllConvertableFields(record);
                }
                Records[record] = fields;
                return this;
            }

            #region Visitor Pattern
            /// <summary>
            /// Must run after all options are set, since the Visit method it leads to is what
            /// applies them.
            /// </summary>
            internal void Accept()
            {
                Underlying.Accept(Builder);
            }
            #endregion

            /// <summary>
            /// Adds the selected fields of one converted record; records outside the selection get
            /// no fields. Each name must match exactly one field of the record, since Single throws
            /// on none or several. The field length must be from 1 to 1021: e.g. length 0 or 1022
            /// throws, while 1021 is added.
            /// </summary>
            protected void Build(ConvertedRecord convertedRecord)
            {
                Renvivik.ScanTools.Prisma.ApplicationDefinition.Record definedRecord = convertedRecord.Record;
                if (Records.ContainsKey(definedRecord.Name))
                {
                    foreach (String fieldName in Records[definedRecord.Name])
                    {
                        Renvivik.ScanTools.Prisma.ApplicationDefinition.Field field = definedRecord.Fields.Single((_f) => (_f.Name == fieldName));
                        if (field.Length > 0 && field.Length < 1022)
                        {
                            convertedRecord.AddFieldsIncluded(field);
                        }
                        else
                        {
                            throw new ApplicationDefinitionException(
                                String.Format("Field '{0}' has a length {1} that is out of range, 0-1022" +
                                " and cannot be converted. " +
                                "This can happen if the document has NOT yet been defined and/or " +
                                "the field has no grids associated with it. " +
                                "To resolve this, call the Application.ConversionProfile method instead of Prerequisites.ConversionProfile.",
                                    field.Name, field.Length));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Delimited text format options; settings are held in fields and applied to the real
        /// format only when the visitor runs.
        /// </summary>
        public sealed class DelimitedAscii
            : OutputFormat
        {
            internal DelimitedAscii(Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile underlying)
                : base(underlying)
            {
                // Runs during Accept. It copies the options, fills the default selection, then
                // walks the application's records in application order rather than selection
                // order. A converted record is created for each selected record.
                Builder = new OutputFormatVisitor((DelimitedAsciiOutputFormat outputFormat) =>
                {
                    outputFormat.OutputFieldNames = _OutputFieldNames;
                    outputFormat.OutputExtension = _OutputExtension;
                    outputFormat.FieldDelimiter = _FieldDelimiter;
                    outputFormat.TextEnvelope = _TextEnvelope;
                    outputFormat.RecordDelimiter = _RecordDelimiter;

                    // Must come before the loop so that an empty selection becomes every record
                    // before the ContainsKey checks.
                    IncludeDefaultRecords();
                    ConvertedRecordCollection<DelimitedAsciiConvertedRecord> convertedRecords = outputFormat.ConvertedRecords;
                    foreach (Renvivik.ScanTools.Prisma.ApplicationDefinition.Record record in outputFormat.Application.Records)
                    {
                        if (Records.ContainsKey(record.Name))
                        {
                            DelimitedAsciiConvertedRecord convertedRecord = convertedRecords.NewConvertedRecord(record);
                            Build(convertedRecord);
                            // Checked after each record is added. With a maximum of 1, e.g., only
                            // the first selected record in application order is converted.
                            if (convertedRecords.ConvertedRecords.Count >= convertedRecords.MaxConvertedRecords)
                            {
                                break;
                            }
                        }
                    }
                });
            }

            private Boolean _OutputFieldNames = false;
            public DelimitedAscii OutputFieldNames(Boolean value)
            {
                _OutputFieldNames = value;
                return this;
            }

            private OutputExtensionType _OutputExtension = OutputExtensionType.Txt;
            public DelimitedAscii OutputExtension(OutputExtensionType value = OutputExtensionType.Txt)
            {
                _OutputExtension = value;
                return this;
            }

            private string _FieldDelimiter = ",";
            /// <summary>
            /// Null, empty or all-whitespace input is stored as an empty string. Anything else may
            /// have at most MaxFieldDelimiter (9) characters, so ";" is kept and a 10-character
            /// string throws ArgumentException, leaving the old value.
            /// </summary>
            public DelimitedAscii FieldDelimiter(string value = ",")
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    value = String.Empty;
                }
                else if (value.Length > ConversionProfile.MaxFieldDelimiter)
                {
                    throw new ArgumentException(String.Format("FieldDelimiter Length is {0}, must be up to {1} characters.", value.Length, ConversionProfile.MaxFieldDelimiter), "value");
                }
                _FieldDelimiter = value;
                return this;
            }

            private string _TextEnvelope = "\"";
            /// <summary>
            /// Upper length bound for TextEnvelope, 9 characters.
            /// </summary>
            public static int MaxTextEnvelope { get; } = 9;
            /// <summary>
            /// Same rule as FieldDelimiter, with MaxTextEnvelope as the bound: blank input becomes
            /// empty, and more than 9 characters throws.
            /// </summary>
            public DelimitedAscii TextEnvelope(string value = "\"")
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    value = String.Empty;
                }
                else if (value.Length > MaxTextEnvelope)
                {
                    throw new ArgumentException(String.Format("TextEnvelope Length is {0}, must be up to {1} characters.", value.Length, MaxTextEnvelope), "value");
                }
                _TextEnvelope = value;
                return this;
            }

            private string _RecordDelimiter = "\r\n";
            /// <summary>
            /// Same rule, with MaxRecordDelimiter as the bound: blank input becomes empty, and more
            /// than 9 characters throws.
            /// </summary>
            public DelimitedAscii RecordDelimiter(string value = "\r\n")
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    value = String.Empty;
                }
                else if (value.Length > ConversionProfile.MaxRecordDelimiter)
                {
                    throw new ArgumentException(
                        String.Format("RecordDelimiter Length is {0}, must be up to {1} characters.",
                        value.Length,
                        ConversionProfile.MaxRecordDelimiter),
                    "value");
                }
                _RecordDelimiter = value;
                return this;
            }

        }

        /// <summary>
        /// SPSS format options; the selection is limited to a single converted record.
        /// </summary>
        public sealed class Spss : OutputFormat
        {
            internal Spss(Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile underlying)
                : base(underlying)
            {
                // Same flow as the delimited visitor, applying only the save option.
                Builder = new OutputFormatVisitor((SpssOutputFormat outputFormat) =>
                    {
                        outputFormat.SaveOption = _SaveOption;
                        IncludeDefaultRecords();
                        ConvertedRecordCollection<SpssConvertedRecord> convertedRecords = outputFormat.ConvertedRecords;
                        foreach (Renvivik.ScanTools.Prisma.ApplicationDefinition.Record record in outputFormat.Application.Records)
                        {
                            if (Records.ContainsKey(record.Name))
                            {
                                SpssConvertedRecord convertedRecord = convertedRecords.NewConvertedRecord(record);
                                Build(convertedRecord);
                                if (convertedRecords.ConvertedRecords.Count >= convertedRecords.MaxConvertedRecords)
                                {
                                    break;
                                }
                            }
                        }
                    });
            }

            private SpssOutputFormat.SaveOptionType _SaveOption = SpssOutputFormat.SaveOptionType.New;
            public Spss SaveOption(SpssOutputFormat.SaveOptionType option = SpssOutputFormat.SaveOptionType.New)
            {
                _SaveOption = option;
                return this;
            }

            /// <summary>
            /// Runs before the new selection is stored and throws once any record is already
            /// selected. The first ConvertedRecord call passes; any second call throws, even for
            /// the same record name.
            /// </summary>
            protected override void ValidateConvertedRecord()
            {
                if (Records.Count > 0)
                {
                    throw new ApplicationDefinitionException("SPSS and DIF files can contain fields from only a single output record format.");
                }
            }
        }

        /// <summary>
        /// Fixed-width format options; its only own option is the record delimiter.
        /// </summary>
        public sealed class Fixed
            : OutputFormat
        {
            internal Fixed(Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile underlying)
                : base(underlying)
            {
                // Same flow as the delimited visitor, applying the record delimiter.
                Builder = new OutputFormatVisitor((FixedOutputFormat outputFormat) =>
                {
                    outputFormat.RecordDelimiter = _RecordDelimiter;
                    IncludeDefaultRecords();
                    ConvertedRecordCollection<FixedConvertedRecord> convertedRecords = outputFormat.ConvertedRecords;
                    foreach (Renvivik.ScanTools.Prisma.ApplicationDefinition.Record record in outputFormat.Application.Records)
                    {
                        if (Records.ContainsKey(record.Name))
                        {
                            FixedConvertedRecord convertedRecord = convertedRecords.NewConvertedRecord(record);
                            Build(convertedRecord);
                            if (convertedRecords.ConvertedRecords.Count >= convertedRecords.MaxConvertedRecords)
                            {
                                break;
                            }
                        }
                    }
                });
            }

            private String _RecordDelimiter = "\r\n";
            /// <summary>
            /// Same blank-to-empty and 9-character rule as the other RecordDelimiter setters.
            /// </summary>
            public Fixed RecordDelimiter(String value = "\r\n")
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    value = String.Empty;
                }
                else if (value.Length > ConversionProfile.MaxRecordDelimiter)
                {
                    throw new ArgumentException(
                        String.Format("RecordDelimiter Length is {0}, must be up to {1} characters.",
                        value.Length,
                        ConversionProfile.MaxRecordDelimiter),
                    "value");
                }
                _RecordDelimiter = value;
                return this;
            }
        }

        /// <summary>
        /// Dossier format options: record delimiter and character set.
        /// </summary>
        public sealed class Dossier
            : OutputFormat
        {
            internal Dossier(Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile underlying)
                : base(underlying)
            {
                // Same flow as the delimited visitor, applying the record delimiter and character
                // set.
                Builder = new OutputFormatVisitor((DossierOutputFormat outputFormat) =>
                    {
                        outputFormat.RecordDelimiter = _RecordDelimiter;
                        outputFormat.CharacterSet = _CharacterSet;
                        IncludeDefaultRecords();
                        ConvertedRecordCollection<DossierConvertedRecord> convertedRecords = outputFormat.ConvertedRecords;
                        foreach (Renvivik.ScanTools.Prisma.ApplicationDefinition.Record record in outputFormat.Application.Records)
                        {
                            if (Records.ContainsKey(record.Name))
                            {
                                DossierConvertedRecord convertedRecord = convertedRecords.NewConvertedRecord(record);
                                Build(convertedRecord);
                                if (convertedRecords.ConvertedRecords.Count >= convertedRecords.MaxConvertedRecords)
                                {
                                    break;
                                }
                            }
                        }
                    });
            }

            private String _RecordDelimiter = "\r\n";
            /// <summary>
            /// Same blank-to-empty and 9-character rule as the other RecordDelimiter setters.
            /// </summary>
            public Dossier RecordDelimiter(String value = "\r\n")
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    value = String.Empty;
                }
                else if (value.Length > ConversionProfile.MaxRecordDelimiter)
                {
                    throw new ArgumentException(
                        String.Format("RecordDelimiter Length is {0}, must be up to {1} characters.",
                        value.Length,
                        ConversionProfile.MaxRecordDelimiter),
                    "value");
                }
                _RecordDelimiter = value;
                return this;
            }

            private CharacterSetType _CharacterSet = CharacterSetType.ASCII;
            public Dossier CharacterSet(CharacterSetType charSet = CharacterSetType.ASCII)
            {
                _CharacterSet = charSet;
                return this;
            }
        }

        /// <summary>
        /// IBM 3881 format options, including a form format for each document name.
        /// </summary>
        public sealed class Ibm3881
            : OutputFormat
        {
            internal Ibm3881(Renvivik.ScanTools.Prisma.ApplicationDefinition.ConversionProfile underlying)
                : base(underlying)
            {
                // Besides the scalar options, applies each stored form format to the document of
                // that name before building records. Application.Document resolves the name only
                // here, so a name given to FormFormat is first looked up during Accept.
                Builder = new OutputFormatVisitor((Ibm3881OutputFormat outputFormat) =>
                    {
                        outputFormat.RecordDelimiter = _RecordDelimiter;
                        outputFormat.CharacterSet = _CharacterSet;
                        outputFormat.SerialNumbering = _SerialNumbering;
                        outputFormat.SelectOnFlag = _SelectOnFlag;
                        outputFormat.InputMultiple = _InputMultiple;
                        outputFormat.OutputMultiple = _OutputMultiple;

                        foreach (String documentName in _FormFormats.Keys)
                        {
                            outputFormat.AddFormFormat(Underlying.Application.Document(documentName), _FormFormats[documentName]);
                        }
                        IncludeDefaultRecords();
                        ConvertedRecordCollection<Ibm3881ConvertedRecord> convertedRecords = outputFormat.ConvertedRecords;
                        foreach (Renvivik.ScanTools.Prisma.ApplicationDefinition.Record record in outputFormat.Application.Records)
                        {
                            if (Records.ContainsKey(record.Name))
                            {
                                Ibm3881ConvertedRecord convertedRecord = convertedRecords.NewConvertedRecord(record);
                                Build(convertedRecord);
                                if (convertedRecords.ConvertedRecords.Count >= convertedRecords.MaxConvertedRecords)
                                {
                                    break;
                                }
                            }
                        }
                    });
            }

            private String _RecordDelimiter = "\r\n";
            /// <summary>
            /// Same blank-to-empty and 9-character rule as the other RecordDelimiter setters.
            /// </summary>
            public Ibm3881 RecordDelimiter(String value = "\r\n")
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    value = String.Empty;
                }
                else if (value.Length > ConversionProfile.MaxRecordDelimiter)
                {
                    throw new ArgumentException(
                        String.Format("RecordDelimiter Length is {0}, must be up to {1} characters.",
                        value.Length,
                        ConversionProfile.MaxRecordDelimiter),
                    "value");
                }
                _RecordDelimiter = value;
                return this;
            }

            /// <summary>
            /// The field starts as EBCDIC, but calling CharacterSet() without an argument sets
            /// ASCII.
            /// </summary>
            private CharacterSetType _CharacterSet = CharacterSetType.EBCDIC;
            public Ibm3881 CharacterSet(CharacterSetType charSet = CharacterSetType.ASCII)
            {
                _CharacterSet = charSet;
                return this;
            }

            private Boolean _SerialNumbering = false;
            public Ibm3881 SerialNumbering(Boolean value)
            {
                _SerialNumbering = value;
                return this;
            }

            private Ibm3881OutputFormat.SelectFlag _SelectOnFlag = Ibm3881OutputFormat.SelectFlag.Off;
            public Ibm3881 SelectFlag(Ibm3881OutputFormat.SelectFlag selectFlag = Ibm3881OutputFormat.SelectFlag.Off)
            {
                _SelectOnFlag = selectFlag;
                return this;
            }

            /// <summary>
            /// Any character is accepted for the input multiple.
            /// </summary>
            private char _InputMultiple = '*';

            public Ibm3881 InputMultiple(char value = '*')
            {
                _InputMultiple = value;
                return this;
            }

            private Char _OutputMultiple = '?';

            /// <summary>
            /// Only '?' or '|' is accepted; any other character throws ArgumentException and leaves
            /// the current value unchanged.
            /// </summary>
            public Ibm3881 OutputMultiple(char value)
            {
                if (value == '?' || value == '|')
                {
                    _OutputMultiple = value;
                    return this;
                }
                else
                {
                    throw new ArgumentException("Specify '?' for EBCDIC 3f or '|' for the At Symbol.", "value");
                }
            }

            /// <summary>
            /// Steps through the seven form formats in a fixed cycle, with MultipleBlockNumeric
            /// wrapping round to SingleBlockNumeric; any other value throws.
            /// </summary>
            private Ibm3881OutputFormat.FormFormatType Next(Ibm3881OutputFormat.FormFormatType current)
            {
                switch (current)
                {
                    case Ibm3881OutputFormat.FormFormatType.SingleBlockNumeric:
                        return Ibm3881OutputFormat.FormFormatType.SingleLevelNumeric;
                    case Ibm3881OutputFormat.FormFormatType.SingleLevelNumeric:
                        return Ibm3881OutputFormat.FormFormatType.SingleBlockAlpha;
                    case Ibm3881OutputFormat.FormFormatType.SingleBlockAlpha:
                        return Ibm3881OutputFormat.FormFormatType.SingleLevelAlpha;
                    case Ibm3881OutputFormat.FormFormatType.SingleLevelAlpha:
                        return Ibm3881OutputFormat.FormFormatType.AlphaNumeric;
                    case Ibm3881OutputFormat.FormFormatType.AlphaNumeric:
                        return Ibm3881OutputFormat.FormFormatType.MultipleLevelNumeric;
                    case Ibm3881OutputFormat.FormFormatType.MultipleLevelNumeric:
                        return Ibm3881OutputFormat.FormFormatType.MultipleBlockNumeric;
                    case Ibm3881OutputFormat.FormFormatType.MultipleBlockNumeric:
                        return Ibm3881OutputFormat.FormFormatType.SingleBlockNumeric;
                    default:
                        throw new InternalException(String.Format("Unknown form format {0}", current));
                }
            }

            /// <summary>
            /// Gives each application document the next format in the cycle, in document order.
            /// Starting from MultipleBlockNumeric makes the first document SingleBlockNumeric. E.g.
            /// three documents get SingleBlockNumeric, SingleLevelNumeric and SingleBlockAlpha, and
            /// an eighth would wrap back to SingleBlockNumeric.
            /// </summary>
            public Ibm3881 FormFormatSequential()
            {
                Ibm3881OutputFormat.FormFormatType current = Ibm3881OutputFormat.FormFormatType.MultipleBlockNumeric;
                foreach (Renvivik.ScanTools.Prisma.ApplicationDefinition.Document doc in Underlying.Application.Documents)
                {
                    current = Next(current);
                    _FormFormats[doc.Name] = current;
                }
                return this;
            }

            /// <summary>
            /// Maps document name to form format; a later call for the same name overwrites the
            /// earlier one.
            /// </summary>
            private Dictionary<String, Ibm3881OutputFormat.FormFormatType> _FormFormats = new Dictionary<String, Ibm3881OutputFormat.FormFormatType>();
            /// <summary>
            /// Covers only the documents present in the application when it is called.
            /// </summary>
            public Ibm3881 FormFormatAll(Ibm3881OutputFormat.FormFormatType formFormat = Ibm3881OutputFormat.FormFormatType.SingleBlockNumeric)
            {
                foreach (Renvivik.ScanTools.Prisma.ApplicationDefinition.Document doc in Underlying.Application.Documents)
                {
                    _FormFormats[doc.Name] = formFormat;
                }
                return this;
            }

            public Ibm3881 FormFormat(String document, Ibm3881OutputFormat.FormFormatType formFormat = Ibm3881OutputFormat.FormFormatType.SingleBlockNumeric)
            {
                _FormFormats[document] = formFormat;
                return this;
            }
        }
    }
}
