/*
 * Collects the prerequisites of a scanning application definition on one wrapped
 * ApplicationDefinition.Application: translate tables, output records, the translation sentinel
 * character, header translation, and conversion, edit and score profiles. Each configuring method
 * changes that shared App and returns this, so calls chain. The chain ends with one of the
 * ApplicationWith… methods, which build the primary document or documents and hand back a builder
 * Application wrapping the same App, either by constructing one or through Application.Attach. The
 * obsolete overloads only forward to the current ones or to the validated translate table path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    public sealed class Prerequisites
    {
        #region Public API

        public static readonly int MaxLengthTranslateTableName = 40;

        /// <summary>
        /// Taken from the model's own TranslateTable.MaxChoice, so the limit callers see here stays
        /// equal to the one the definition enforces.
        /// </summary>
        public static readonly int MaxLengthTranslateTableChoice = ApplicationDefinition.TranslateTable.MaxChoice;

        public static readonly int MaxCountTranslateTableChoices = 10000;

        /// <summary>
        /// Re-exported from ApplicationDefinition.Application so builder users can read the model
        /// limits without touching the model type.
        /// </summary>
        public static readonly int MaxCountTranslateTablesAndOrLiteralStrings = ApplicationDefinition.Application.MaxTranslateTablesAndOrLiteralStrings;

        public static readonly int MaxRecords = ApplicationDefinition.Application.MaxRecords;

        /// <summary>
        /// Lets the record name differ from the document name, and passes no form ids. The callback
        /// given to the document builds the primary sheet and passes the caller's more through; no
        /// timing mark checks are made in this method itself.
        /// </summary>
        public Application ApplicationWithSingletonOMRForm(string recordName, string name, int frontTimingMarkCount, Clip frontClip = null, int backTimingMarkCount = 0, Clip backClip = null, Action<Record, Sheet> more = null)
        {
            return ApplicationWithSingleDocument(
                recordName,
                name,
                frontTimingMarkCount,
                null,
                frontClip,
                backTimingMarkCount,
                backClip,
                doc => doc.PrimarySheet(more)
            );
        }

        /// <summary>
        /// Goes through the single-name ApplicationWithSingleDocument, which uses name as both the
        /// record name and the document name.
        /// </summary>
        public Application ApplicationWithSingletonOMRForm(string name, int frontTimingMarkCount, Clip frontClip = null, int backTimingMarkCount = 0, Clip backClip = null, Action<Record, Sheet> more = null)
        {
            return ApplicationWithSingleDocument(
                name,
                frontTimingMarkCount,
                null,
                frontClip,
                backTimingMarkCount,
                backClip,
                doc => doc.PrimarySheet(more)
            );
        }

        /// <summary>
        /// The only OMR overload that validates here: it checks the record count and both timing
        /// mark counts, then builds the Application directly from App instead of through the
        /// Documents builder.
        /// </summary>
        public Application ApplicationWithSingletonOMRForm(int frontTimingMarkCount, Clip frontClip = null, int backTimingMarkCount = 0, Clip backClip = null, Action<Record, Sheet> more = null)
        {
            // Zero or one existing record is accepted; two or more mean the application is no
            // longer a single-record form.
            if (App.Records.Count > 1) throw new InvalidOperationException("Application has more than one record. Call WithPrimaryDocument instead.");
            // At least one side must carry timing marks; front 0 with back 0 is a plain paper form
            // and is rejected before the range checks run. Front 0 with back 5 gets past this
            // check.
            if (frontTimingMarkCount == 0 && backTimingMarkCount == 0) throw new ArgumentOutOfRangeException(nameof(frontTimingMarkCount) + " or " + nameof(backTimingMarkCount), frontTimingMarkCount, "Timing marks not specified for any side. You should call ApplicationWithSingletonPlainPaperForm to create a plain paper application.");
            // Bounds are inclusive: 0 and MaxTimingMarks are both allowed, and -1 or
            // MaxTimingMarks + 1 throws.
            if (frontTimingMarkCount < 0 || frontTimingMarkCount > ApplicationDefinition.Sheet.MaxTimingMarks) throw new ArgumentOutOfRangeException(nameof(frontTimingMarkCount), frontTimingMarkCount, $"Must be between 0 and {ApplicationDefinition.Sheet.MaxTimingMarks}.");
            if (backTimingMarkCount < 0 || backTimingMarkCount > ApplicationDefinition.Sheet.MaxTimingMarks) throw new ArgumentOutOfRangeException(nameof(backTimingMarkCount), backTimingMarkCount, $"Must be between 0 and {ApplicationDefinition.Sheet.MaxTimingMarks}.");

            var app = new Application(App, frontTimingMarkCount, frontClip, backTimingMarkCount, backClip);
            // Adapts the sheet callback: the record argument from PrimarySheet (pr) is dropped and
            // app.Record is passed instead. A null more is allowed because of ?.Invoke.
            app.PrimaryDocument.PrimarySheet((pr, ps) => more?.Invoke(app.Record, ps));
            return app;
        }

        /// <summary>
        /// Convenience overload with no clips on either side; it lands in the validating overload
        /// above.
        /// </summary>
        public Application ApplicationWithSingletonOMRForm(int frontTimingMarkCount, int backTimingMarkCount = 0, Action<Record, Sheet> more = null)
        {
            return ApplicationWithSingletonOMRForm(frontTimingMarkCount, null, backTimingMarkCount, null, more);
        }

        public Application ApplicationWithSingletonOMRForm(int frontTimingMarkCount, Action<Record, Sheet> more = null)
        {
            return ApplicationWithSingletonOMRForm(frontTimingMarkCount, null, 0, null, more);
        }

        /// <summary>
        /// Plain paper means zero timing marks on both sides, so no count checks are needed. Unlike
        /// the OMR path, the callback receives the record that PrimarySheet supplies.
        /// </summary>
        public Application ApplicationWithSingletonPlainPaperForm(Clip frontClip = null, Clip backClip = null, Action<Record, Sheet> more = null)
        {
            if (App.Records.Count > 1) throw new InvalidOperationException("Application has more than one record.");

            var app = new Application(App, 0, frontClip, 0, backClip);
            app.PrimaryDocument.PrimarySheet((pr, ps) => more?.Invoke(pr, ps));
            return app;
        }

        public Application ApplicationWithSingletonPlainPaperForm(string name, Clip frontClip = null, Clip backClip = null, Action<Record, Sheet> more = null)
        {
            // Whitespace-only names are rejected with ArgumentNullException as well, not only
            // null.
            if (string.IsNullOrWhiteSpace(name)) throw new ArgumentNullException(nameof(name));
            if (App.Records.Count > 1) throw new InvalidOperationException("Application has more than one record.");

            var app = new Application(App, name, 0, frontClip, 0, backClip);
            app.PrimaryDocument.PrimarySheet((pr, ps) => more?.Invoke(pr, ps));
            return app;
        }

        /// <summary>
        /// The fully validated path. Every argument is checked before App is touched, so a call
        /// that throws during validation adds nothing. The table is then created, filled and added
        /// explicitly with AddTranslateTable.
        /// </summary>
        public Prerequisites TranslateTable(string name, string omit, string multiple, IList<string> choices)
        {
            name.ValidateAsPrismaSDKName();
            omit.ValidateAsTranslateTableChoice();
            multiple.ValidateAsTranslateTableChoice();
            if (choices == null) throw new ArgumentNullException(nameof(choices));
            // An empty list is reported as an ApplicationDefinitionException, unlike a null list,
            // which throws ArgumentNullException.
            if (choices.Count < 1) throw new ApplicationDefinitionException("Translate Table has no choices defined.");
            foreach (var choice in choices)
            {
                // Any validation failure for a single choice is rethrown as ArgumentException on
                // choices, with "Member " put in front of the original message. The original
                // exception type is not kept.
                try { choice.ValidateAsTranslateTableChoice(); }
                catch (Exception ex) { throw new ArgumentException("Member " + ex.Message, nameof(choices)); }
            }
            var tt = App.CreateTranslateTable(name);
            tt.Omit = omit;
            tt.Multiple = multiple;
            tt.SetChoices(choices);
            App.AddTranslateTable(tt);
            return this;
        }

        /// <summary>
        /// Does no argument checks of its own; all checking is left to NewTranslateTable and
        /// SetChoices on App.
        /// </summary>
        public Prerequisites TranslateTable(string name, IList<string> choices)
        {
            App.NewTranslateTable(name).SetChoices(choices);

            return this;
        }

        public Prerequisites TranslateTable(string name, string choices)
        {
            // Each character becomes its own one-character choice: "ABC" gives ["A", "B", "C"].
            return this.TranslateTable(name, choices.Select(c => c.ToString()).ToList());
        }

        public Prerequisites TranslateTable(string name, char omit, char multiple, char[] choices)
        {
            // omit and multiple become one-character strings, and each char in choices becomes one
            // choice, before the validating overload runs.
            return this.TranslateTable(name, omit.ToString(), multiple.ToString(), choices.Select(c => c.ToString()).ToList());
        }

        public Prerequisites TranslateTable(string name, char[] choices)
        {
            return this.TranslateTable(name, choices.Select(c => c.ToString()).ToList());
        }

        public Prerequisites TranslateTable(string name, char omit, char multiple, string choices)
        {
            return this.TranslateTable(name, omit.ToString(), multiple.ToString(), choices.Select(c => c.ToString()).ToList());
        }

        public Prerequisites TranslateTable(string name, string omit, string multiple, IEnumerable<string> choices)
        {
            // ToList is required: a List<string> binds to the more specific IList<string>
            // overload. Passing choices as IEnumerable<string> would bind back to this method and
            // recurse without end.
            return TranslateTable(name, omit, multiple, choices.ToList());
        }

        public Prerequisites TranslateTable(string name, IEnumerable<string> choices)
        {
            // Same materialising step as above, here leading to the unvalidated two-argument IList
            // overload.
            return TranslateTable(name, choices.ToList());
        }

        public Prerequisites TranslationSentinelCharacter(char translationSentinelCharacter = '|')
        {
            // A char is never null, so this only rejects whitespace characters such as a space or
            // a tab.
            if (string.IsNullOrWhiteSpace(translationSentinelCharacter.ToString())) throw new ArgumentNullException(nameof(translationSentinelCharacter), "Cannot be null or an illegal character.");
            // Control characters such as '\0' or '\n' are rejected; the exception type is
            // ArgumentNullException here too.
            if (char.IsControl(translationSentinelCharacter)) throw new ArgumentNullException(nameof(translationSentinelCharacter), "Must be a printable ASCII character.");

            this.App.TranslationSentinelCharacter = translationSentinelCharacter;
            return this;
        }

        public Prerequisites EnableNcsHeaderTranslation(bool value)
        {
            this.App.EnableNcsHeaderTranslation = value;
            return this;
        }

        /// <summary>
        /// Creates a named output record in App, lets the callback add fields through a Fields
        /// builder, then marks the record frozen. The callback is required because freezing happens
        /// as soon as it returns.
        /// </summary>
        public Prerequisites OutputRecord(string name, Action<Builder.Fields> more)
        {
            Record.ValidateName(name);
            if (more == null) throw new ArgumentNullException(nameof(more));

            var record = new Record(App.NewRecord(name));
            more(new Builder.Fields(record));
            // Freezing comes after more returns, so every field the callback adds is already on
            // the record.
            record.IsFrozen = true;
            return this;
        }

        /// <summary>
        /// Application with one document.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="frontTimingMarkCount"></param>
        /// <param name="id"></param>
        /// <param name="frontClip"></param>
        /// <param name="backTimingMarkCount"></param>
        /// <param name="backClip"></param>
        /// <param name="more"></param>
        /// <returns></returns>
        public Application ApplicationWithSingleDocument(string name, int frontTimingMarkCount = 0, ApplicationDefinition.FormId[] id = null, Clip frontClip = null, int backTimingMarkCount = 0, Clip backClip = null, Action<Builder.Document> more = null)
        {
            // A temporary Documents builder adds the one document to App. The result is then
            // obtained by attaching to App, not from the builder.
            var documents = new Documents(App);
            documents.Document(name, name, frontTimingMarkCount, id, frontClip, backTimingMarkCount, backClip, more);
            return Application.Attach(App);
        }

        public Application ApplicationWithSingleDocument(string recordName, string name, int frontTimingMarkCount = 0, ApplicationDefinition.FormId[] id = null, Clip frontClip = null, int backTimingMarkCount = 0, Clip backClip = null, Action<Builder.Document> more = null)
        {
            var documents = new Documents(App);
            documents.Document(recordName, name, frontTimingMarkCount, id, frontClip, backTimingMarkCount, backClip, more);
            return Application.Attach(App);
        }

        /// <summary>
        /// The callback may add any number of documents. The count is checked only after it has
        /// run, so App already holds whatever the callback added even if the check then throws.
        /// </summary>
        public Application ApplicationWithMultipleDocuments(Action<Builder.Documents> more)
        {
            if (more == null) throw new ArgumentNullException(nameof(more));

            var documents = new Builder.Documents(App);
            more(documents);
            // The first document is treated as the primary one, so zero documents after the
            // callback is an error.
            if (App.Documents.Count < 1) throw new InvalidOperationException("Application must have a primary document.");
            return Application.Attach(App);
        }
        #endregion

        #region Backwards compatibility API

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the singleton version")]
        public Application ApplicationWithSingleOMRForm(int frontTimingMarkCount, Clip frontClip, int backTimingMarkCount = 0, Clip backClip = null, Action<Record, Sheet> more = null)
        {
            // Obsolete name; forwards unchanged to the singleton version.
            return ApplicationWithSingletonOMRForm(frontTimingMarkCount, frontClip, backTimingMarkCount, backClip, more);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the singleton version")]
        public Application ApplicationWithSingleOMRForm(int frontTimingMarkCount, int backTimingMarkCount = 0, Action<Record, Sheet> more = null)
        {
            // Forwards to the other obsolete overload with null clips, which in turn forwards to
            // the singleton version.
            return ApplicationWithSingleOMRForm(frontTimingMarkCount, null, backTimingMarkCount, null, more);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use the singleton version")]
        public Application ApplicationWithSinglePlainPaperForm(Clip frontClip = null, Clip backClip = null, Action<Record, Sheet> more = null)
        {
            // Obsolete name; forwards to the unnamed plain paper singleton.
            return ApplicationWithSingletonPlainPaperForm(frontClip, backClip, more);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ExcludeFromCodeCoverage]
        public Prerequisites TranslateTable(TranslateTable anotherTranslateTable)
        {
            // Copies a table from elsewhere through the validated four-argument overload, so the
            // copy is checked like a new table.
            if (anotherTranslateTable == null) throw new ArgumentNullException(nameof(anotherTranslateTable));
            // System translate tables are refused; only user-defined tables are copied.
            if (anotherTranslateTable.IsSystemTranslate) throw new InvalidOperationException($"{nameof(anotherTranslateTable)} with name '{anotherTranslateTable.Name}' is a system translate table");
            return this.TranslateTable(anotherTranslateTable.Name, anotherTranslateTable.Omit, anotherTranslateTable.Multiple, anotherTranslateTable.Choices);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ExcludeFromCodeCoverage]
        public Prerequisites TranslateTable(ApplicationDefinition.Application anotherApplication)
        {
            if (anotherApplication == null) throw new ArgumentNullException(nameof(anotherApplication));
            // System tables are filtered out first, so the check in the single-table copy never
            // throws for them. Tables copied before a failing one stay in App.
            foreach (var translateTable in anotherApplication.TranslateTables) if (translateTable.IsSystemTranslate == false) this.TranslateTable(translateTable);
            return this;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ExcludeFromCodeCoverage]
        public Prerequisites TranslateTable(string name, ApplicationDefinition.Application anotherApplication)
        {
            if (string.IsNullOrWhiteSpace(name)) throw new ArgumentNullException(nameof(name));
            if (anotherApplication == null) throw new ArgumentNullException(nameof(anotherApplication));
            // Single throws InvalidOperationException when no table, or more than one table, has
            // that name.
            this.TranslateTable(anotherApplication.TranslateTables.Single(t => t.Name == name));
            return this;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ExcludeFromCodeCoverage]
        public Prerequisites TranslateTable(string name, string nameSource, ApplicationDefinition.Application anotherApplication)
        {
            if (string.IsNullOrWhiteSpace(name)) throw new ArgumentNullException(nameof(name));
            if (string.IsNullOrWhiteSpace(nameSource)) throw new ArgumentNullException(nameof(nameSource));
            if (anotherApplication == null) throw new ArgumentNullException(nameof(anotherApplication));
            // Only the choices of the source table are copied, under the new name, through the
            // two-argument overload. Omit and multiple are not carried over, and the source must
            // match exactly one table by name.
            this.TranslateTable(name, anotherApplication.TranslateTables.Single(t => t.Name == nameSource).Choices);
            return this;
        }

        #endregion

        #region Private API

        /// <summary>
        /// Internal, so only code in this assembly starts a chain. The given model becomes the App
        /// that every method reads and changes.
        /// </summary>
        internal Prerequisites(ApplicationDefinition.Application app)
        {
            this.App = app;
        }

        /// <summary>
        /// The new ConversionProfile instance is not kept, so anything it contributes must reach
        /// App through its constructor. The other unnamed profile overloads follow the same pattern
        /// for the other output formats.
        /// </summary>
        public Prerequisites ConversionProfile(Action<ConversionProfile.DelimitedAscii> more)
        {
            if (more == null) throw new ArgumentNullException(nameof(more));
            new ConversionProfile(App, more);
            return this;
        }

        public Prerequisites ConversionProfile(Action<ConversionProfile.Fixed> more)
        {
            if (more == null) throw new ArgumentNullException(nameof(more));
            new ConversionProfile(App, more);
            return this;
        }

        public Prerequisites ConversionProfile(Action<ConversionProfile.Spss> more)
        {
            if (more == null) throw new ArgumentNullException(nameof(more));
            new ConversionProfile(App, more);
            return this;
        }

        public Prerequisites ConversionProfile(Action<ConversionProfile.Dossier> more)
        {
            if (more == null) throw new ArgumentNullException(nameof(more));
            new ConversionProfile(App, more);
            return this;
        }

        public Prerequisites ConversionProfile(Action<ConversionProfile.Ibm3881> more)
        {
            if (more == null) throw new ArgumentNullException(nameof(more));
            new ConversionProfile(App, more);
            return this;
        }

        /// <summary>
        /// Named overloads run the name through the same ValidateProfileName check that edit and
        /// score profiles use, then pass it to the constructor.
        /// </summary>
        public Prerequisites ConversionProfile(Action<ConversionProfile.DelimitedAscii> more, string name)
        {
            if (more == null) throw new ArgumentNullException(nameof(more));
            Builder.ScoreProfile.ValidateProfileName(name);
            new ConversionProfile(App, more, name);
            return this;
        }

        public Prerequisites ConversionProfile(Action<ConversionProfile.Fixed> more, string name)
        {
            if (more == null) throw new ArgumentNullException(nameof(more));
            Builder.ScoreProfile.ValidateProfileName(name);
            new ConversionProfile(App, more, name);
            return this;
        }

        public Prerequisites ConversionProfile(Action<ConversionProfile.Spss> more, string name)
        {
            if (more == null) throw new ArgumentNullException(nameof(more));
            Builder.ScoreProfile.ValidateProfileName(name);
            new ConversionProfile(App, more, name);
            return this;
        }

        public Prerequisites ConversionProfile(Action<ConversionProfile.Dossier> more, string name)
        {
            if (more == null) throw new ArgumentNullException(nameof(more));
            Builder.ScoreProfile.ValidateProfileName(name);
            new ConversionProfile(App, more, name);
            return this;
        }

        public Prerequisites ConversionProfile(Action<ConversionProfile.Ibm3881> more, string name)
        {
            if (more == null) throw new ArgumentNullException(nameof(more));
            Builder.ScoreProfile.ValidateProfileName(name);
            new ConversionProfile(App, more, name);
            return this;
        }

        public Prerequisites EditProfile()
        {
            // A null name is passed for the unnamed edit profile; the named overload below
            // validates its name first.
            new EditProfile(App, null);
            return this;
        }

        public Prerequisites EditProfile(string name)
        {
            Builder.ScoreProfile.ValidateProfileName(name);
            new EditProfile(App, name);
            return this;
        }

        /// <summary>
        /// Defaults: no key acquisition mode (null), keys never output, no printing. The instance
        /// is created only for its effect on App.
        /// </summary>
        public Prerequisites ScoreProfile
        (
            ScoreProfile.KeyAcquisitionMode keyAcquisitionMode = null,
            ScoreProfile.KeyOutputMode keyOutputMode = Builder.ScoreProfile.KeyOutputMode.Never,
            ScoreProfile.PrintMode printMode = Builder.ScoreProfile.PrintMode.None
        )
        {
            new ScoreProfile(App, null, keyAcquisitionMode, keyOutputMode, printMode);
            return this;
        }

        public Prerequisites ScoreProfile
        (
            string name,
            ScoreProfile.KeyAcquisitionMode keyAcquisitionMode = null,
            ScoreProfile.KeyOutputMode keyOutputMode = Builder.ScoreProfile.KeyOutputMode.Never,
            ScoreProfile.PrintMode printMode = Builder.ScoreProfile.PrintMode.None
        )
        {
            // Validated before construction, so an invalid name throws before any ScoreProfile is
            // created.
            Builder.ScoreProfile.ValidateProfileName(name);
            new ScoreProfile(App, name, keyAcquisitionMode, keyOutputMode, printMode);
            return this;
        }

        /// <summary>
        /// Do not let this leak to the API user, use the Application result.
        /// </summary>
        ApplicationDefinition.Application App;
        #endregion
    }
}
