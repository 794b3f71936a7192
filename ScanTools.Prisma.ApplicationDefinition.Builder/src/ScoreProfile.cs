/*
 * Builds a scoring profile for an application definition through chained calls, then saves it as a
 * .CaldeviaScrPrf file beside the application file. The constructor creates a new underlying
 * profile, or Singleton attaches to an existing one. TotalScore and Subtest then add per-document
 * score rules and subtests, storing each subtest's keys as an insert statement, a data record, or
 * a placeholder when keys come from a key data file. Commit must run last: it turns the stored key
 * strings into raw key records, through the OLE DB provider or by reading the key data file record
 * by record. A KeyData kept on the profile's Tag carries the subtest registration order from
 * Subtest to Commit, which matches loaded records to subtests by position.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using System.Linq;

using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    /// <summary>
    /// Wraps an underlying profile together with its application, and every fluent method returns
    /// this same instance for chaining.
    /// </summary>
    public sealed class ScoreProfile
    {
        /// <summary>
        /// Limits checked when subtests are added (at most 99 per document, names of at most 10
        /// characters) and when key records are imported (at most 999 key items per subtest).
        /// </summary>
        public static readonly int MaxSubtestsPerDocument = 99;
        public static readonly int MaxSubtestName = 10;
        public static readonly int MaxItemsPerSubtest = 999;

        internal ApplicationDefinition.Application App;
        internal Renvivik.ScanTools.Prisma.ApplicationDefinition.ScoreProfile Underlying;

        /// <summary>
        /// Finalizes the keys on the profile's subtests and saves the profile. Call it only after
        /// every Subtest call, because keys loaded from a key data file are handed out in the order
        /// those calls registered them. Explicit keys become raw records through KeyData.Build.
        /// </summary>
        internal static void Commit (string appFile, Renvivik.ScanTools.Prisma.ApplicationDefinition.ScoreProfile underlying)
        {
            // An implicit singleton profile takes the application file's base name, which also
            // names the saved .CaldeviaScrPrf file.
            if (String.IsNullOrWhiteSpace (underlying.Name))
                underlying.Name = Path.GetFileNameWithoutExtension (appFile);

            // Tag holds a KeyData only when the profile was created with a key data file, as with
            // KeyAcquisitionMode.Embedded(file).
            if (underlying.Tag != null)
            {
                // Keys from the key data file come back in the order
                // SQLInsertStatement(Application, Document) registered subtests. The subtests are
                // recorded in the same order, so keys[i] lines up with Subtests[i]. Subtests given
                // explicit keys are built individually.
                var keyData = underlying.Tag as KeyData;
                var keys = keyData.Load (underlying);
                // keys has one entry per DocNumber entry, and Subtest adds to DocNumber and
                // Subtests together. GetKeys throws when records run short, so i never runs past
                // keys.
                int i = 0;

                foreach (Subtest t in keyData.Subtests)
                    t.Keys = keys[i++];

                // Subtests in keyData.Subtests are skipped because their placeholder Keys were
                // just replaced with loaded records. Other subtests with keys got them from
                // SQLInsertStatement(Document).
                foreach (ScoreRule sr in underlying.ScoreRules)
                    foreach (Subtest t in sr.Subtests)
                        if (!keyData.Subtests.Contains (t) && !String.IsNullOrWhiteSpace (t.Keys))
                            t.Keys = KeyData.Build (appFile, t.Document.Name, t.Keys);
            }
            else
            {
                // Subtests given keys through Subtest hold either an insert statement or a data
                // record here, and Build turns either one into a raw key record.
                foreach (ScoreRule sr in underlying.ScoreRules)
                    foreach (Subtest t in sr.Subtests)
                        if (!String.IsNullOrWhiteSpace (t.Keys))
                            t.Keys = KeyData.Build (appFile, t.Document.Name, t.Keys);
            }

            // Example: an app file Exam.app in folder D with an unnamed profile saves to
            // D\Exam.CaldeviaScrPrf.
            underlying.SaveToFile (Path.Combine (Path.GetDirectoryName (appFile), underlying.Name + ".CaldeviaScrPrf"));
        }

        internal ScoreProfile() {}

        internal static void    ValidateProfileName (string name) { name.ValidateAsPrismaSDKName(); }

        /// <summary>
        /// Attaches to the application's only profile. Single throws if there are zero profiles or
        /// several.
        /// </summary>
        internal static ScoreProfile    Singleton   (ApplicationDefinition.Application app)
        { return new ScoreProfile { App = app, Underlying = app.ScoreProfiles.Single() }; }
        /// <summary>
        /// Attaches to the one profile with this name, and throws if none match or more than one
        /// does.
        /// </summary>
        internal static ScoreProfile    Singleton   (ApplicationDefinition.Application app, string name)
        { return new ScoreProfile { App = app, Underlying = app.ScoreProfiles.Single (sp => sp.Name == name) }; }

        /// <summary>
        /// Creates and configures a new underlying profile. A blank name is allowed only for the
        /// first profile, which Commit later names after the application file. Once such an unnamed
        /// profile exists no named profile can be added, and named profiles must be unique.
        /// </summary>
        internal    ScoreProfile    (
            ApplicationDefinition.Application app, string name = null,
            KeyAcquisitionMode keyAcquisitionMode = null,
            KeyOutputMode keyOutputMode = KeyOutputMode.Never,
            PrintMode printMode = PrintMode.None)
        {
            // With no mode given, keys are neither stored in the profile nor edited.
            var mode = keyAcquisitionMode ?? KeyAcquisitionMode.Default();

            if (String.IsNullOrWhiteSpace (name) && app.ScoreProfiles.Count > 0)
                throw new InvalidOperationException ("Cannot implicitly create an score profile. Application already has an score profile.");

            if (!String.IsNullOrWhiteSpace (name) && app.ScoreProfiles.Count == 1 && String.IsNullOrWhiteSpace (app.ScoreProfiles[0].Name))
                throw new InvalidOperationException ("Cannot create score profile '" + name + "'. Application already has an implicitly created/named singleton score profile.");

            // A blank name reaches this check only when the application has no profiles yet, so
            // for a blank name it never matches.
            if (app.ScoreProfiles.FirstOrDefault (p => p.Name == name) != null)
                throw new InvalidOperationException ("Cannot create score profile '" + name + "'. Application already has a score profile with this name.");

            App = app;
            Underlying = App.NewScoreProfile();

            Underlying.Name = name;
            Underlying.KeysStoredInProfile = mode.KeysStoredInProfile;
            Underlying.ApplyEditsToKeys = mode.ApplyEditRulesToKeysScanned;
            // The cast converts by underlying number, so KeyOutputMode's order (Never 0, Always 1,
            // NewFiles 2) has to match KeyDataOutputMode's.
            Underlying.KeysStoredInOutputFile = (KeyDataOutputMode)keyOutputMode;
            // PrintMode is a flag set: Total | Subtests (3) turns on both prints, and None (0)
            // turns on neither.
            Underlying.PrintSubtestScore = printMode.HasFlag (PrintMode.Subtests);
            Underlying.PrintTotalScore = printMode.HasFlag (PrintMode.Total);

            // Only Embedded(file) sets KeyDataFile, so only such profiles carry the KeyData that
            // Subtest and Commit use to register and load keys by position.
            if (!String.IsNullOrWhiteSpace (mode.KeyDataFile))
                Underlying.Tag = new KeyData { KeyDataFile = mode.KeyDataFile };
        }

        /// <summary>
        /// Runs before the new subtest is created, so the counts cover only the subtests that
        /// already exist across all of the document's rules.
        /// </summary>
        private void    ValidateSubtest (string name, ApplicationDefinition.Document doc)
        {
            name.ValidateAsPrismaSDKName();

            if (name.Length > MaxSubtestName)
                throw new ApplicationDefinitionException (
                        String.Format ("Length of subtest name '{0}' exceeds the limit, {1}.", name, MaxSubtestName));

            if (Underlying.ScoreRules.Where (sr => sr.Document == doc)
                                            .SelectMany (rule => rule.Subtests.Where (t => t.Name == name), (rule, _test) => 1)
                                            .Count() > 0)
                throw new ApplicationDefinitionException (
                        "The subtest name '" + name + "' is NOT unique within the document '" + doc.Name + "'.");

            // Example: with 98 subtests already in the document the 99th is allowed, but once
            // there are 99 the next call throws, so a document never exceeds 99.
            if (Underlying.ScoreRules.Where (sr => sr.Document == doc)
                                            .SelectMany (rule => rule.Subtests, (rule, _test) => 1)
                                            .Count() >= MaxSubtestsPerDocument)
                throw new ApplicationDefinitionException (
                        String.Format ("Number of subtests in document '{0}' is at the limit {1}.", doc.Name, MaxSubtestsPerDocument));
        }

        /// <summary>
        /// Wraps formula scoring with a multiplier kept between 1 and 99, a range that also makes
        /// the cast to short lossless.
        /// </summary>
        public sealed class Formula
        {
            internal FormulaScoring Underlying;

            internal Formula() {}

            internal static int Factor (int factor)
            {
                if (factor < 1 || factor > 99)
                    throw new ArgumentOutOfRangeException ("factor", factor, "Must be between 1 and 99.");

                return factor;
            }

            public static Formula   Create (int factor, bool roundFractionalScores = false)
            { return new Formula { Underlying = new FormulaScoring (null, (short)Factor (factor), roundFractionalScores) }; }
        }

        /// <summary>
        /// Reads key records through the OLE DB provider by pairing the application file with a
        /// data value. That value is the key data file path when loading keys, or a raw record's
        /// text when checking item counts.
        /// </summary>
        internal sealed class DataConnection
        {
            public static DataConnection    Parse   (ApplicationDefinition.Application app, string data)
            { return new DataConnection (app, data); }

            ApplicationDefinition.Application App;
            string Data;

            internal    DataConnection  (ApplicationDefinition.Application app, string data)
            {
                App = app;
                Data = data;
            }

            /// <summary>
            /// Returns one raw key record per expected document number, read in order from the
            /// Master table. docNumber holds 1-based document numbers in subtest registration
            /// order, and record i must carry docNumber[i]. Records beyond docNumber.Count are
            /// never read, and too few records makes the call throw.
            /// </summary>
            internal string[]   GetKeys (List<int> docNumber)
            {
                var keys = new string[docNumber.Count];
                var queryMaster = "select [Raw], [Document Number] from [Master]";

                using (var connection = new OleDbConnection())
                {
                    connection.ConnectionString = "Provider=Renvivik.Prisma.Oledb;" +
                                                    "App File=" + App.File + ";" +
                                                    "Data File=" + Data + ";" +
                                                    "Include NCS Header=False;" +
                                                    "Mode=Read;" +
                                                    "OLE DB Services=0;" +
                                                    "License=LICENSE_KEY_PLACEHOLDER";

                    try { connection.Open(); }
                    catch (OleDbException ex)
                    { throw new ApplicationDefinitionException ("Importing keys: '" + Data + "' " + ex.Message + "."); }

                    var command = new OleDbCommand (queryMaster) { Connection = connection };
                    var reader = command.ExecuteReader();
                    int i = 0;

                    while (i < docNumber.Count && reader.Read())
                    {
                        var raw = reader.GetString (0);
                        var actualDocumentNumber = reader.GetInt32 (1);

                        // Each record's document number must match the subtest at the same
                        // position, because Commit hands keys out by position in the order the
                        // subtests were registered.
                        if (actualDocumentNumber != docNumber[i])
                            throw new ApplicationDefinitionException (
                                String.Format ("Importing keys: '{0}' incorrect key sequence. Expected document number {1}, found {2}.",
                                    Data, docNumber[i], actualDocumentNumber));

                        // Example: an 80-character record keeps its first 78 characters and gains
                        // CR LF, so it stays 80 characters long.
                        var fixup = raw.Substring (0, raw.Length - 2) + "\r\n";    // Remove existing cr and etx. Add new cr.

                        // The fixed-up record is passed as the Data value of a second connection,
                        // so that its item fields can be read back through the document's simple
                        // view.
                        var dc = new DataConnection (App, fixup);

                        var keyItemCount = dc.GetKeyItemCount (actualDocumentNumber);

                        // A single record with more than 999 key items rejects the whole import.
                        if (keyItemCount > MaxItemsPerSubtest)
                            throw new ApplicationDefinitionException (
                                String.Format ("Importing keys: '{0}' has {1} key items, exceeds limit {2}.", Data, keyItemCount, MaxItemsPerSubtest));

                        keys[i++] = fixup;
                    }

                    connection.Close();

                    // Fewer records than registered subtests would leave later subtests without
                    // keys, so the import fails.
                    if (i < docNumber.Count)
                        throw new ApplicationDefinitionException (
                            String.Format ("Importing keys: '{0}' has {1} records, expected at least {2}.", Data, i, docNumber.Count));
                }

                return keys;
            }

            /// <summary>
            /// Counts the non-empty key characters in a single record. docnumber is 1-based, so
            /// document 1 is Documents[0]. Before querying, every item field must be filled only by
            /// mark response grids whose translate table matches the field's one- or two-digit
            /// type; otherwise the method throws.
            /// </summary>
            int GetKeyItemCount (int docnumber)
            {
                var document = App.Documents[docnumber - 1];
                var keyFields = document.ItemFields().Select (field => field).ToArray();

                // Make sure key fields are populated with correct grids.
                if (!keyFields.All (field => document.Sheets.SelectMany (sheet => sheet.get_Grids (field), (sheet, grid) => grid)
                                                            .All (grid => grid is MarkResponseGrid &&
                                                                            (grid as MarkResponseGrid).TranslateTable == (field.DataType == FieldType.OneDigitResponse ?
                                                                                                            TranslateTable.OneDigitResponse : TranslateTable.TwoDigitResponse))))
                    throw new ApplicationDefinitionException ("Importing keys: '" + Data + "' Item fields must be populated with matching grid types.");

                // Columns are selected in keyFields order, so reader column i corresponds to
                // keyFields[i] in the loop below.
                var columns = keyFields.Select (field => "[" + field.Name + "]");
                var query = "select " + String.Join (", ", columns.ToArray()) + " from [Simple View of " + document.Name + "]";
                int keyItemCount = 0;    // Count of non empty key items. Used to check key size is within limits.

                using (var connection = new OleDbConnection())
                {
                    connection.ConnectionString = "Provider=Renvivik.Prisma.Oledb;" +
                                                    "App File=" + App.File + ";" +
                                                    "Data File=" + Data + ";" +
                                                    "Include NCS Header=False;" +
                                                    "Mode=Read;" +
                                                    "OLE DB Services=0;" +
                                                    "License=LICENSE_KEY_PLACEHOLDER";

                    try { connection.Open(); }
                    catch (OleDbException ex)
                    { throw new ApplicationDefinitionException ("Importing keys: '" + Data + "' " + ex.Message + "."); }

                    var command = new OleDbCommand (query) { Connection = connection };
                    var reader = command.ExecuteReader();

                    reader.Read();      // Read the only row.

                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        var data = reader.GetString (i);
                        var field = keyFields[i];

                        // A field's data is its grids' data concatenated across all sheets in
                        // order, and each grid consumes DataLength characters of it.
                        var grids = document.Sheets.SelectMany (sheet => sheet.get_Grids (field), (sheet, grid) => grid);
                        int offset = 0;    // offset into data, incremented by each grid's DataLength consumed.

                        foreach (Grid grid in grids)
                        {
                            var gridData       = data.Substring (offset, grid.DataLength);
                            var emptyGridData  = grid is MarkResponseGrid ? (grid as MarkResponseGrid).TranslateTable.Omit    : new String (' ', grid.DataLength);
                            var multipleGridData=grid is MarkResponseGrid ? (grid as MarkResponseGrid).TranslateTable.Multiple: new String ('*', grid.DataLength);
                            var count          = grid is MarkResponseGrid ? (grid as MarkResponseGrid).ElementCount  : 1;
                            var length         = grid is MarkResponseGrid ? (grid as MarkResponseGrid).TranslateTable.Length : gridData.Length;

                            int baseOffset = 0;
                            // Each element spans the translate table's length, and any element
                            // that differs from Omit adds that length. Example: a one-digit grid
                            // of 5 elements with 2 left at Omit adds 3. On a two-digit table each
                            // marked element adds 2.
                            for (int element = 0; element < count; element++)
                            {
                                if (gridData.Substring (baseOffset, length) != emptyGridData)
                                    keyItemCount += length;

                                baseOffset += length;
                            }

                            offset += grid.DataLength;
                        }
                    }

                    connection.Close();
                }

                return keyItemCount;
            }
        }

        /// <summary>
        /// Carries a subtest's key in one of three forms: named item-field values that become an
        /// insert statement, a ready data record, or, on the profile's Tag, a key data file plus
        /// the document numbers and subtests registered against it.
        /// </summary>
        public sealed class KeyData
        {
            Dictionary<string, string> Keys;
            string Data;

            internal string KeyDataFile;
            internal string[] Raw;
            internal List<int> DocNumber = new List<int>();
            internal List<Subtest> Subtests = new List<Subtest>();

            internal KeyData() {}

            /// <summary>
            /// Reads one record per registered document number from the key data file. GetKeys
            /// enforces the order and count.
            /// </summary>
            internal string[]   Load (Renvivik.ScanTools.Prisma.ApplicationDefinition.ScoreProfile sp)
            {
                var dataConnection = new DataConnection (sp.Application, KeyDataFile);

                return dataConnection.GetKeys (DocNumber);
            }

            /// <summary>
            /// Turns a stored key string into a raw key record. A string starting with "Insert" is
            /// executed on an application-only connection opened for writing, and Raw is read back
            /// from Master on that same connection. Any other string is passed as the Data File
            /// value, and its Master record gets the same CR LF ending as imported keys.
            /// </summary>
            internal static string  Build   (string appFile, string document, string sqlInsert)
            {
                string key = null;

                if (sqlInsert.StartsWith ("Insert"))
                {
                    using (var connection = new OleDbConnection())
                    {
                        connection.ConnectionString =
                                                "Provider=Renvivik.Prisma.Oledb;" +
                                                "App File=" + appFile + ";" +
                                                "Include NCS Header=False;" +
                                                "Mode=Read|Write;" +
                                                "OLE DB Services=0;" +
                                                "License=LICENSE_KEY_PLACEHOLDER";

                        connection.Open();

                        var commandInsert = new OleDbCommand (sqlInsert) { Connection = connection };
                        var commandMaster = new OleDbCommand ("select [Raw] from [Master]") { Connection = connection };

                        commandInsert.ExecuteNonQuery();
                        // ExecuteScalar returns the first column of the first row, so only the
                        // first Master record is taken.
                        key = (string)commandMaster.ExecuteScalar();

                        connection.Close();
                    }
                }
                else
                {
                    using (var connection = new OleDbConnection())
                    {
                        connection.ConnectionString =
                                                "Provider=Renvivik.Prisma.Oledb;" +
                                                "App File=" + appFile + ";" +
                                                "Data File=" + sqlInsert + ";" +
                                                "Include NCS Header=False;" +
                                                "Mode=Read|Write;" +
                                                "OLE DB Services=0;" +
                                                "License=LICENSE_KEY_PLACEHOLDER";

                        connection.Open();

                        var commandMaster = new OleDbCommand ("select [Raw] from [Master]") { Connection = connection };

                        var raw = (string)commandMaster.ExecuteScalar();

                        connection.Close();

                        key = raw.Substring (0, raw.Length - 2) + "\r\n";   // Remove existing cr and etx. Add new cr.
                    }
                }

                return key;
            }

            /// <summary>
            /// Keys from FromDataRecord come back unchanged. Keys from FromKeyFields are checked
            /// field by field against the document before an insert is built, and the "Insert"
            /// prefix is what Build later uses to tell the two forms apart.
            /// </summary>
            internal string SQLInsertStatement  (ApplicationDefinition.Document document)
            {
                if (Data != null)
                    return Data;

                // Validate documents keys present in document.
                foreach (var kvp in Keys)
                {
                    ApplicationDefinition.Field field = null;

                    // Any failure of the field lookup is reported as a missing key field.
                    try { field = document.Field (kvp.Key); }
                    catch { throw new ApplicationDefinitionException ("Key field '" + kvp.Key + "' not found in document '" + document.Name + "'."); }

                    if (!field.IsItem())
                        throw new ApplicationDefinitionException ("Key field '" + kvp.Key + "' does not have the 1 or 2 Digit Item type.");

                    // Example: a 12-character value for a field that is 10 long in the document is
                    // rejected.
                    if (kvp.Value.Length > field.LengthInDocument)
                        throw new ApplicationDefinitionException (
                            String.Format ("Key field '{0}' value '{1}'  exceeds the defined length {2}.", kvp.Key, kvp.Value, field.LengthInDocument));
                }

                // A Dictionary's Keys and Values enumerate in matching order, so column n pairs
                // with value n. Doubling single quotes keeps a value like O'B as the single SQL
                // literal 'O''B'.
                var columns = Keys.Keys.Select (s => "[" + s + "]");
                var values = Keys.Values.Select (s => "'" + s.Replace ("'", "''") + "'");

                return "Insert into [" + document.Name + "] (" + String.Join (", ", columns.ToArray())
                    + ") values (" + String.Join (", ", values.ToArray()) + ")";
            }

            /// <summary>
            /// Registers a subtest whose key will come from the key data file. It records the
            /// document's 1-based number and returns a placeholder that Commit replaces with the
            /// loaded record. Each call must be paired with a Subtests.Add in the same order.
            /// </summary>
            internal string SQLInsertStatement  (ApplicationDefinition.Application app, ApplicationDefinition.Document document)
            {
                // IndexOf gives 0 for the first document, so the first document becomes number 1,
                // matching the Document Number column that GetKeys checks.
                var docNumber = app.Documents.IndexOf (document) + 1;

                DocNumber.Add (docNumber);
                return "Key for document '" + document.Name + "' (" + docNumber + ")";
            }

            /// <summary>
            /// Null or whitespace records are rejected up front.
            /// </summary>
            public static KeyData    FromDataRecord (string dataRecord)
            {
                if (String.IsNullOrWhiteSpace (dataRecord)) throw new ArgumentNullException ("dataRecord");

                return new KeyData { Data = dataRecord };
            }

            /// <summary>
            /// Every entry needs a non-blank field name and a non-empty value. Whether the field
            /// exists, and how long it may be, is checked later per document in SQLInsertStatement.
            /// </summary>
            public static KeyData    FromKeyFields  (Dictionary<string, string> keys)
            {
                if (keys == null) throw new ArgumentNullException ("keys");

                foreach (var kvp in keys)
                {
                    if (String.IsNullOrWhiteSpace (kvp.Key))
                        throw new ArgumentNullException ("keys", "One or more keys are null or white space.");

                    if (String.IsNullOrEmpty (kvp.Value))
                        throw new ArgumentNullException ("keys", "One or more values are null or empty.");
                }

                return new KeyData { Keys = keys };
            }
        }

        /// <summary>
        /// Default and Scanned leave keys out of the profile, and Scanned can also apply edit rules
        /// to scanned keys. Both Embedded forms store keys in the profile, taken either from a key
        /// data file or from the keys passed to each Subtest call.
        /// </summary>
        public sealed class KeyAcquisitionMode
        {
            public  static KeyAcquisitionMode   Default () { return new KeyAcquisitionMode(); }
            public static KeyAcquisitionMode    Scanned (bool applyEditRulesToKeysScanned = false)
            {
                return new KeyAcquisitionMode { ApplyEditRulesToKeysScanned = applyEditRulesToKeysScanned };
            }

            internal static string  ValidateKeyDataFile (string keyDataFile)
            {
                if (String.IsNullOrWhiteSpace (keyDataFile)) throw new ArgumentNullException ("keyDataFile");
                // The key data file must already exist when the mode is created, not only at
                // Commit.
                if (!File.Exists (keyDataFile)) throw new FileNotFoundException ("'" + keyDataFile + "' not found.");

                return keyDataFile;
            }

            public static KeyAcquisitionMode    Embedded    (string keyDataFile)
            {
                return new KeyAcquisitionMode { KeysStoredInProfile = true, KeyDataFile = ValidateKeyDataFile (keyDataFile) };
            }
            public static KeyAcquisitionMode    Embedded    ()
            {
                return new KeyAcquisitionMode { KeysStoredInProfile = true };
            }

            internal    KeyAcquisitionMode  ()
            {
                KeysStoredInProfile = false;
                ApplyEditRulesToKeysScanned = false;
            }

            internal bool           KeysStoredInProfile;
            internal bool           ApplyEditRulesToKeysScanned;
            internal string         KeyDataFile;
        }

        public enum KeyOutputMode
        {
            Never,
            Always,
            NewFiles,
        };

        [Flags]
        public enum PrintMode
        {
            None                = 0,
            Total               = 1,
            Subtests            = 2,
        };

        /// <summary>
        /// Sets the total score output field on the document's score rule, creating the rule if the
        /// document has none yet, so TotalScore and Subtest share one rule per document. It throws
        /// when the document has no item fields to score.
        /// </summary>
        public ScoreProfile    TotalScore   (string document, string field)
        {
            var doc = App.Document (document);

            if (!doc.IsScorable())
                throw new ApplicationDefinitionException (
                            "Cannot score document. Output record for document '" + document + "' has NO 1 digit or 2 digit item typed fields.");

            var scoreField = doc.ScoreField (field);

            var rule = Underlying.ScoreRules.FirstOrDefault (sr => sr.Document == doc) ?? Underlying.NewScoreRule (doc, null);

            rule.TotalScoreField = scoreField;

            return this;
        }
        /// <summary>
        /// Valid only when the application has exactly one document, because Single throws
        /// otherwise.
        /// </summary>
        public ScoreProfile    TotalScore   (string field) { return TotalScore (App.Documents.Single().Name, field); }

        /// <summary>
        /// Adds a named subtest to the document's score rule after checking the name, its
        /// uniqueness and the count limit. Keys matter only when the profile stores them: explicit
        /// keys are kept as an insert or a record, otherwise the key data file supplies them by
        /// registration order, and with neither the call throws. Otherwise the keys argument is
        /// ignored.
        /// </summary>
        public ScoreProfile Subtest (
            string name, string document,
            Formula             formula     = null,
            string              field       = null,
            KeyData             keys        = null,
            Dictionary<string, string> translates = null)
        {
            var doc = App.Document (document);

            if (!doc.IsScorable())
                throw new ApplicationDefinitionException (
                            "Cannot score document. Output record for document '" + document + "' has NO 1 digit or 2 digit item typed fields.");

            ValidateSubtest (name, doc);

            var source      = doc.ScoreField (field);
            var rule        = Underlying.ScoreRules.FirstOrDefault (sr => sr.Document == doc) ?? Underlying.NewScoreRule (doc, null);
            var underlying  = rule.NewSubtest (doc, source);

            underlying.Name = name;

            if (formula != null) underlying.FormulaScoring = formula.Underlying;

            if (Underlying.KeysStoredInProfile)
                if (keys != null)
                    underlying.Keys = keys.SQLInsertStatement(doc);
                else if (Underlying.Tag != null)
                {
                    // The placeholder and the subtest are registered together, so DocNumber[i] and
                    // Subtests[i] describe the same subtest when Commit loads keys.
                    underlying.Keys = (Underlying.Tag as KeyData).SQLInsertStatement (App, doc);
                    (Underlying.Tag as KeyData).Subtests.Add (underlying);
                }
                else
                    throw new ArgumentNullException ("keys", "Must specify keys for subtest when keys are being stored in the profile.");

            // Translation keys may hold only digits and spaces, while values only need to pass the
            // printable-identifier check. Both must be non-empty.
            if (translates != null)
                foreach (var kvp in translates)
                {
                    if (String.IsNullOrEmpty (kvp.Key)) throw new ArgumentNullException ("Keys cannot be null or empty.", "translates");
                    if (!kvp.Key.IsPrismaIdentifier()) throw new ArgumentException ("Keys must contain characters from the printable subset of the ASCII characters.", "translates");
                    if (!kvp.Key.All (c => Char.IsDigit (c) || c == ' ')) throw new ArgumentException ("Keys must contain  an ASCII digit (0-9) or space character.", "translates");

                    if (String.IsNullOrEmpty (kvp.Value)) throw new ArgumentNullException ("Values cannot be null or empty.", "translates");
                    if (!kvp.Value.IsPrismaIdentifier()) throw new ArgumentException ("Values must contain characters from the printable subset of the ASCII characters.", "translates");

                    underlying.AddTranslation (kvp.Key, kvp.Value);
                }

            return this;
        }
        /// <summary>
        /// Same as the overload above, for an application that has exactly one document.
        /// </summary>
        public ScoreProfile Subtest (
            string name,
            Formula             formula     = null,
            string              field       = null,
            KeyData             keys        = null,
            Dictionary<string, string> translates = null)
        { return Subtest (name, App.Documents.Single().Name, formula, field, keys, translates); }
    }
}
