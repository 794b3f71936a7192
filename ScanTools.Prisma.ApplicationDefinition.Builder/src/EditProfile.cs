/*
 * Builds an edit profile for an application through chained calls. An instance either wraps an
 * existing profile (Singleton) or creates a new one (the constructor), and all later calls write
 * to that one underlying profile. Edit, Item, Graybox and AdvancedCharacterRecognition each get a
 * fresh rule from UnderlyingEditRule. That method checks the document and field, limits translate
 * table segments and adds one NCS Header rule per document. The caller then sets the rule type and
 * length and hands a typed EditRule wrapper to the optional lambda. Every builder method returns
 * its receiver, and Commit writes a finished profile beside the application file.
 */
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System;
using System.IO;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    public sealed class EditProfile
    {
        #region Internals

        /// <summary>
        /// The application whose documents, sheets and fields are used to resolve names in every
        /// rule call.
        /// </summary>
        private ApplicationDefinition.Application App;
        /// <summary>
        /// The profile being built; every edit rule created through this builder is added to it.
        /// </summary>
        private ApplicationDefinition.EditProfile Underlying;

        /// <summary>
        /// Saves the profile beside the application file as "&lt;name&gt;.CaldeviaEdtPrf". An unnamed
        /// profile takes the application file's base name and keeps it, so "C:\apps\Survey.app"
        /// gives "C:\apps\Survey.CaldeviaEdtPrf".
        /// </summary>
        internal static void Commit(string appFile, ApplicationDefinition.EditProfile underlying)
        {
            if (string.IsNullOrWhiteSpace(underlying.Name))
                underlying.Name = Path.GetFileNameWithoutExtension(appFile);

            // A bare file name such as "Survey.app" has an empty directory, so the profile path
            // comes out relative, as "Survey.CaldeviaEdtPrf".
            string path = Path.Combine(Path.GetDirectoryName(appFile), underlying.Name + ".CaldeviaEdtPrf");

            underlying.SaveToFile(path);
        }

        /// <summary>
        /// Used only by the Singleton factories, which fill both fields with an object initializer.
        /// </summary>
        private EditProfile() { }

        /// <summary>
        /// Wraps whatever profile the application returns for this name instead of creating one, so
        /// rules are appended to an existing profile.
        /// </summary>
        internal static EditProfile Singleton(ApplicationDefinition.Application app, string editProfile)
        {
            return new EditProfile() { App = app, Underlying = app.EditProfile(editProfile), };
        }

        /// <summary>
        /// Single throws InvalidOperationException unless the application has exactly one profile,
        /// so this form is only for single-profile applications.
        /// </summary>
        internal static EditProfile Singleton(ApplicationDefinition.Application app)
        {
            return new EditProfile() { App = app, Underlying = app.EditProfiles.Single(), };
        }

        /// <summary>
        /// Creates a new profile. An unnamed profile is only allowed while the application has
        /// none, and a named one is refused when the single existing profile is unnamed. With one
        /// unnamed profile present, new EditProfile(app, "B") fails the second check. A null or
        /// blank name is stored as given, and Commit later replaces it with the application file's
        /// base name.
        /// </summary>
        internal EditProfile(ApplicationDefinition.Application app, string editProfile = null)
        {
            if (string.IsNullOrWhiteSpace(editProfile) && app.EditProfiles.Count > 0)
                throw new InvalidOperationException("Cannot implicitly create an edit profile. Application already has an edit profile.");

            if (!string.IsNullOrWhiteSpace(editProfile) && app.EditProfiles.Count == 1 && string.IsNullOrWhiteSpace(app.EditProfiles[0].Name))
                throw new InvalidOperationException("Cannot create edit profile '" + editProfile + "'. Application already has an implicitly created/named singleton edit profile.");

            // Catches a repeated name. For an unnamed request on an application with no profiles,
            // the list is empty and this passes.
            if (app.EditProfiles.FirstOrDefault(ep => ep.Name == editProfile) != null)
                throw new InvalidOperationException("Cannot create edit profile '" + editProfile + "'. Application already has an edit profile with this name.");

            this.App = app;
            Underlying = this.App.NewEditProfile();
            Underlying.Name = editProfile;
        }

        private ApplicationDefinition.EditRule UnderlyingEditRule(string document, string field)
        {
            // Single throws when no document, or more than one, has this name.
            var doc = App.Documents.Single(d => (d.Name == document));
            // Fields are looked up on the document's record sheet, while grids are searched on all
            // of the document's sheets below.
            var sheet = doc.Record;
            var underField = sheet.Fields[field];

            // Header fields cannot carry their own rule; the NCS Header rule is added
            // automatically further down.
            if (underField.IsHeader)
                throw new InvalidOperationException("Cannot define edit for a header field, '" + field + "'.");

            // Grid returns the field's first grid in the document; null means the field is never
            // placed on any of its sheets.
            if (doc.Grid(underField) == null)
                throw new InvalidOperationException("Cannot define edit. Field '" + field + "' has no grids within the context of the document '" + document + "'.");

            // Pairs each grid with its sheet and keeps the grids bound to this field, in sheet
            // order and then grid order, so the segment count follows layout order.
            var grids = doc.Sheets.SelectMany(s => s.Grids, (s, g) => new { s, g }).Where(a => a.g.FieldName == field).Select(a => a.g);

            // Number of translate table segments counted so far; zero also marks that no mark
            // response grid has been seen.
            int translateTableelemtns = 0;
            // Table of the most recent segment, compared against each later mark response grid.
            TranslateTable translateTable = null;



            // Counts the translate table segments: the first mark response grid's table starts one,
            // and each change from the previous grid's table starts another. A table that returns
            // later counts again, so A, B, A gives 3.
            foreach (var g in grids)
            {
                // Only mark response grids are counted; other grid types between them do not break
                // or start a segment.
                if (g is MarkResponseGrid)
                {
                    var mrg = g as MarkResponseGrid;
                    // The zero test lets the first mark response grid count even when its table is
                    // null and so equals the starting value.
                    if (translateTableelemtns == 0 || mrg.TranslateTable != translateTable)
                    {
                        translateTableelemtns++;
                        translateTable = mrg.TranslateTable;
                    }
                }
            }

            // More than 13 counted segments is rejected, matching the limit stated in the
            // exception text.
            if (translateTableelemtns > 13)
                throw new ApplicationDefinitionException(string.Format("Cannot create edit rule: Field '{0}' in document '{1}' has grids that require storage for ({2}) translate table segments within the edit rule. The internal limit is 13 translate table segments equivalent to 12 translate table switches.", field, document, translateTableelemtns));


            // This if was put in to prevent duplicate NCS Header edit rules
            if (Underlying.EditRules.SingleOrDefault(er => er.Document == doc && er.FieldName == "NCS Header") == null)
                Underlying.NewEditRule(doc, sheet.Fields["NCS Header"]);

            // Creates and returns the edit rule associated with the document and field (underField).
            return Underlying.NewEditRule(doc, underField);
        }

        #endregion

        #region Edit type.
        // -------------------------------------------------------------
        public Builder.EditProfile Edit(string document, string field, Action<EditRule.Edit> more=null)
        {
            // Besides creating this rule, the call may also add the document's NCS Header rule to
            // the profile.
            ApplicationDefinition.EditRule underlying = UnderlyingEditRule(document, field);

            // Set the edit rule type and the length
            underlying.EditRuleType = EditRuleType.Edit;
            // The whole field is edited by default; Partial on the wrapper can later narrow it
            // with an offset and a shorter length.
            underlying.Length = underlying.Field.Length;

            // If there was builder lambda notation present
            if (!(more is null))
                more(new EditRule.Edit(underlying));

            // Returning the profile lets calls for other fields be chained.
            return this;
        }

        // Support omission of document name. Implicit document if Application(Sheet) has only one document defined.
        public Builder.EditProfile Edit(string field, Action<EditRule.Edit> more=null)
        {
            // With no documents or with several, Single throws InvalidOperationException before
            // any rule is created.
            return Edit(App.Documents.Single().Name, field, more);
        }

        // -------------------------------------------------------------
        public Builder.EditProfile Item(string document, string field, Action<EditRule.Item> more=null)
        {
            var underlying = UnderlyingEditRule(document, field);

            // IsItem decides the field type, which the message describes as 1 digit or 2 digit
            // item fields.
            if (!underlying.Field.IsItem())
                throw new ArgumentException("An item edit rule can only be applied to 1 digit item and 2 digit item field types.", "field");

            underlying.EditRuleType = EditRuleType.Edit;

            // Item derives from Edit, so the lambda can set value ranges and replacements as well
            // as the mark limits.
            if (!(more is null))
                more(new EditRule.Item(underlying));

            return this;
        }


        // Support omission of document name. Implicit document if Application(Sheet) has only one document defined.
        public Builder.EditProfile Item(string field, Action<EditRule.Item> more=null)
        {
            // Same single-document rule as the Edit overload: Single throws unless exactly one
            // document exists.
            return Item(App.Documents.Single().Name, field, more);
        }
        // -------------------------------------------------------------
        public Builder.EditProfile Graybox(string document, string field, Action<EditRule.Graybox> more = null)
        {
            var underlying = UnderlyingEditRule(document, field);

            // Ensure that the first grid is in fact graybox
            if (!(underlying.Document.Grid(underlying.Field) is GrayboxGrid))
                throw new ApplicationDefinitionException("Graybox Edit cannot be applied to field '" + field + "' because its first grid is NOT a Graybox type.");


            underlying.EditRuleType = EditRuleType.Graybox;
            // Graybox rules take their length from LengthInDocument, where Edit uses Field.Length.
            underlying.Length = underlying.Field.LengthInDocument;

            if (!(more is null))
                more(new EditRule.Graybox(underlying));

            return this;
        }


        // Support omission of document name. Implicit document if Application(Sheet) has only one document defined.
        public Builder.EditProfile Graybox(string field, Action<EditRule.Graybox> more=null)
        {
            // Resolves the only document as the other overloads do.
            return Graybox(App.Documents.Single().Name, field, more);
        }

        // -------------------------------------------------------------
        public Builder.EditProfile AdvancedCharacterRecognition(string document, string field, Action<EditRule.AdvancedCharacterRecognition> more = null)
        {
            // Uses the same rule type and length as Graybox but without the first-grid type check.
            var underlying = UnderlyingEditRule(document, field);

            underlying.EditRuleType = EditRuleType.Graybox;
            underlying.Length = underlying.Field.LengthInDocument;

            // The wrapper derives from Graybox, so Threshold is available alongside the
            // recognition settings.
            if (!(more is null))
                more(new EditRule.AdvancedCharacterRecognition(underlying));

            return this;
        }

        // Support omission of document name. Implicit document if Application(Sheet) has only one document defined.
        public Builder.EditProfile AdvancedCharacterRecognition(string field, Action<EditRule.AdvancedCharacterRecognition> more = null)
        {
            // Resolves the only document as the other overloads do.
            return AdvancedCharacterRecognition(App.Documents.Single().Name, field, more);
        }
        #endregion

        // -------------------------------------------------------------
        public class EditRule
        {
            /// <summary>
            /// The live rule already held by the profile; each setter writes straight into it, so a
            /// later call overwrites an earlier one.
            /// </summary>
            protected ApplicationDefinition.EditRule Underlying;

            internal EditRule(ApplicationDefinition.EditRule editRule) => Underlying = editRule;

            public EditRule CannotBeBlank()
            {
                // Marks the field as required.
                Underlying.Required = true;
                return this;
            }

            public EditRule CanBeBlank()
            {
                Underlying.Required = false;
                return this;
            }

            /// <summary>
            /// Kept internal; the public one-word methods below each choose one completeness value,
            /// and because only one value is stored, the last call wins.
            /// </summary>
            internal EditRule Completeness(EditCompleteness editCompleteness = EditCompleteness.NoCompletenessEdit)
            {
                Underlying.Completeness = editCompleteness;
                return this;
            }

            public EditRule NoCompletenessEdit() => Completeness(EditCompleteness.NoCompletenessEdit);
            public EditRule Complete() => Completeness(EditCompleteness.Complete);
            public EditRule LeftJustified() => Completeness(EditCompleteness.LeftJustified);
            public EditRule Mod10CheckDigit() => Completeness(EditCompleteness.Mod10CheckDigit);
            public EditRule NoMultipleMarks() => Completeness(EditCompleteness.NoMultipleMarks);
            public EditRule PreslugEdit() => Completeness(EditCompleteness.PreslugEdit);
            public EditRule RightJustified() => Completeness(EditCompleteness.RightJustified);

            public EditRule CorrectionOptional()
            {
                Underlying.Correction = Correction.CorrectionOptional;
                return this;
            }

            public EditRule CorrectionMandatory()
            {
                // The check sees only the rule type at call time; Always sets the type without
                // looking at Correction, so the order of the two calls matters.
                if (Underlying.EditRuleType == EditRuleType.Always)
                    throw new ApplicationDefinitionException("The edit rule type is always edit. Mandatory correction would cause the post-scan editor to loop indefinitely because the field would never pass.");

                Underlying.Correction = Correction.CorrectionMandatory;

                return this;
            }

            /// <summary>
            /// A null, empty or whitespace literal is stored as an empty string, and a null field
            /// clears PrintField. Calling Print() with no arguments therefore clears both. A field
            /// name is resolved within the rule's own document.
            /// </summary>
            public EditRule Print(string literal = null, string field = null)
            {
                if (!string.IsNullOrWhiteSpace(literal))
                    Underlying.PrintLiteralString = literal;
                else
                    Underlying.PrintLiteralString = string.Empty;

                if (!(field is null))
                    Underlying.PrintField = Underlying.Document.Field(field);
                else
                    Underlying.PrintField = null;

                return this;
            }

            /// <summary>
            /// Defaults to Stop when no action is given.
            /// </summary>
            public EditRule Scanner(ScannerActionOnFailure scanner = ScannerActionOnFailure.Stop)
            {
                Underlying.ScannerActionOnFailure = scanner;
                return this;
            }

            /// <summary>
            /// Defaults to Fail when no action is given.
            /// </summary>
            public EditRule DataNotPresent(ProgramActionOnFailure action = ProgramActionOnFailure.Fail)
            {
                Underlying.ProgramActionDataNotPresent = action;
                return this;
            }

            // -------------------------------------------------------------
            public class Edit : EditRule
            {
                internal Edit(ApplicationDefinition.EditRule editRule) : base(editRule) { }

                /// <summary>
                /// Mirrors the rule-level cap that AddReplacementCharacter enforces.
                /// </summary>
                public static readonly int MaxCharReplacements = ApplicationDefinition.EditRule.MaxCharReplacements;

                /// <summary>
                /// Switches the rule to a partial edit of a slice of the field. For a field of
                /// length 5, offset may be 0 to 4, and with offset 2 the length may be 1 to 3. Date
                /// fields and zero-length fields are refused before the range checks.
                /// </summary>
                public Edit Partial(int offset, int length)
                {
                    var field = Underlying.Field;

                    if (field.DataType == FieldType.Date)
                        throw new InvalidOperationException("Cannot define partial edit. Field '" + Underlying.Field.Name + "' in document '" + Underlying.DocumentName + "' has a Date type.");

                    if (field.Length < 1)
                        throw new InvalidOperationException("Cannot define partial edit. Field '" + Underlying.Field.Name + "' in document '" + Underlying.DocumentName + "' has 0 length.");

                    if (offset < 0 || offset > (field.Length - 1))
                        throw new ArgumentOutOfRangeException("offset", offset, string.Format("0-based offset must be between 0 and {0}-1.", field.Length));

                    if (length < 1 || (offset + length > field.Length))
                        throw new ArgumentOutOfRangeException("length", length, string.Format("Must be between 1 and {0}.", field.Length - offset));

                    Underlying.EditRuleType = EditRuleType.Partial;
                    Underlying.FieldOffset = offset;
                    Underlying.Length = length;

                    return this;
                }

                /// <summary>
                /// Sets the type to Always, which CorrectionMandatory then refuses.
                /// </summary>
                public Edit Always()
                {
                    Underlying.EditRuleType = EditRuleType.Always;
                    return this;
                }

                /// <summary>
                /// Range bounds are stored as strings, so the integer is written in its decimal
                /// text form.
                /// </summary>
                public Edit From(int from)
                {
                    Underlying.ValueRangeFrom = from.ToString();
                    return this;
                }

                public Edit To(int to)
                {
                    Underlying.ValueRangeTo = to.ToString();
                    return this;
                }

                /// <summary>
                /// Equal bounds are accepted, so Range(5, 5) allows a single value.
                /// </summary>
                public Edit Range(int from, int to)
                {
                    if (from > to)
                        throw new ArgumentException(string.Format("{0} : Must be less than or equal to '{1}' : {2}.", from, "to", to), "from");

                    Underlying.ValueRangeFrom = from.ToString();
                    Underlying.ValueRangeTo = to.ToString();
                    return this;
                }

                /// <summary>
                /// These overloads use a millennium cutoff of 0.
                /// </summary>
                public Edit DateFrom(string packedDate) => DateFrom(packedDate, 0);
                public Edit DateTo(string packedDate) => DateTo(packedDate, 0);
                public Edit Date(string from, string to) => Date(from, to, 0);

                /// <summary>
                /// Accepts a cutoff only for Date fields, and a nonzero cutoff only when
                /// FixedLength is not 8 (the four-digit-year form). The length test runs before the
                /// 0 to 99 range test. On an 8-length field, -1 therefore throws
                /// InvalidOperationException, not ArgumentOutOfRangeException.
                /// </summary>
                public Edit MillenniumCutoff(int millenniumCutoff)
                {
                    if (Underlying.Field.DataType != FieldType.Date)
                        throw new InvalidOperationException("Field '" + Underlying.Field.Name + "' in document '" + Underlying.DocumentName + "' must be a Date type.");

                    if (millenniumCutoff != 0 && Underlying.Field.FixedLength == 8)
                        throw new InvalidOperationException("Field '" + Underlying.Field.Name + "' in document '" + Underlying.DocumentName + "' must be a Date type with a 2-digit year to apply a millenium cutoff.");

                    if (millenniumCutoff < 0 || millenniumCutoff > 99)
                        throw new ArgumentOutOfRangeException("millenniumCutoff", "Must be between 0 and 99.");

                    Underlying.MillenniumCutoff = millenniumCutoff;
                    return this;
                }

                public Edit Date(string from, string to, int millenniumCutoff)
                {
                    // Validating the cutoff first makes a non-Date field fail before either bound
                    // is stored.
                    MillenniumCutoff(millenniumCutoff);
                    // The inner methods report their parameter as "packedDate"; these rethrows
                    // rename it to "from" or "to". If only "to" is blank, the lower bound is
                    // already stored when it throws.
                    try { DateFrom(from, millenniumCutoff); } catch (ArgumentNullException) { throw new ArgumentNullException("from"); }
                    try { DateTo(to, millenniumCutoff); }  catch (ArgumentNullException) { throw new ArgumentNullException("to"); }
                    return this;
                }

                /// <summary>
                /// Stores the string as given; the cutoff is validated and set after the value is
                /// written.
                /// </summary>
                public Edit DateFrom(string packedDate, int millenniumCutoff)
                {
                    if (string.IsNullOrWhiteSpace(packedDate))
                        throw new ArgumentNullException("packedDate");

                    Underlying.ValueRangeFrom = packedDate;
                    MillenniumCutoff(millenniumCutoff);
                    return this;
                }

                public Edit DateTo(string packedDate, int millenniumCutoff)
                {
                    if (string.IsNullOrWhiteSpace(packedDate))
                        throw new ArgumentNullException("packedDate");

                    Underlying.ValueRangeTo = packedDate;
                    MillenniumCutoff(millenniumCutoff);
                    return this;
                }


                /// <summary>
                /// Packs a date in the layout chosen by the field's FixedLength. For month 3, day 7
                /// of a year ending in 45, length 4 gives "0345" and length 6 gives "030745".
                /// Length 8 writes "0307" followed by the full four-digit year.
                /// </summary>
                private string Date(DateTime date)
                {
                    switch (Underlying.Field.FixedLength)
                    {
                        case 4:
                            return string.Format("{0:D2}{1:D2}", date.Month, date.Year % 100);
                        case 6:
                            return string.Format("{0:D2}{1:D2}{2:D2}", date.Month, date.Day, date.Year % 100);
                        case 8:
                            return string.Format("{0:D2}{1:D2}{2:D4}", date.Month, date.Day, date.Year);
                        default: // Date values are 4, 6, or 8. Default should never happen.
                            throw new InvalidOperationException();
                    }
                }

                /// <summary>
                /// Equal dates pass the check. Both dates are packed in the field's layout, and the
                /// string overload then validates the cutoff. A field whose FixedLength is not 4, 6
                /// or 8 throws from the packing before any cutoff check.
                /// </summary>
                public Edit Date(DateTime from, DateTime to, int millenniumCutoff)
                {
                    if (!(from <= to))
                        throw new ArgumentException(from.ToShortDateString() + " must precede 'to': " + to.ToShortDateString() + ".", "from");

                    return Date(Date(from), Date(to), millenniumCutoff);
                }

                /// <summary>
                /// Uses a cutoff of 0.
                /// </summary>
                public Edit Date(DateTime from, DateTime to) => Date(from, to, 0);

                /// <summary>
                /// Packs the date for the field's layout, then stores it like a packed string.
                /// </summary>
                public Edit DateFrom(DateTime from, int millenniumCutoff) => DateFrom(Date(from), millenniumCutoff);
                public Edit   DateTo(DateTime to,   int millenniumCutoff) =>   DateTo(Date(to), millenniumCutoff);

                /// <summary>
                /// Entries of type None are dropped before counting, so only real replacements use
                /// up the MaxCharReplacements slots. The list is rebuilt with the new entry last.
                /// Adding the same pair twice takes two slots.
                /// </summary>
                private Edit AddReplacementCharacter(CharReplacementType type, char original, char replaceWith)
                {
                    var repl = Underlying.CharReplacements.Where(cr => cr.CharReplacementType != CharReplacementType.None).ToList();

                    if (repl.Count >= MaxCharReplacements)
                        throw new ApplicationDefinitionException(string.Format("Edit rule for field '{0}' in document '{1}': Limited to {2} replacement characters.", Underlying.FieldName, Underlying.DocumentName, MaxCharReplacements));

                    repl.Add(new CharReplacement(type, original, replaceWith));

                    Underlying.ClearCharReplacements();
                    Underlying.AddRangeCharReplacements(repl);

                    return this;
                }
                /// <summary>
                /// Leading, trailing and standard replacements all share the one limit.
                /// </summary>
                public Edit ReplaceLeading(char original, char replaceWith) => AddReplacementCharacter(CharReplacementType.Leading, original, replaceWith);
                public Edit ReplaceTrailing(char original, char replaceWith) => AddReplacementCharacter(CharReplacementType.Trailing, original, replaceWith);
                public Edit Replace(char original, char replaceWith) => AddReplacementCharacter(CharReplacementType.Standard, original, replaceWith);
            }
            // -------------------------------------------------------------
            public sealed class Item : EditRule.Edit
            {
                internal Item(ApplicationDefinition.EditRule editRule) : base(editRule)
                {
                }

                /// <summary>
                /// The bound is inclusive: for a LengthInDocument of 10, any value from 0 to 10 is
                /// accepted. The default is 0.
                /// </summary>
                public Item MaxAllowableMissingMarks(int maxAllowableMissingMarks = 0)
                {
                    if (maxAllowableMissingMarks < 0 || maxAllowableMissingMarks > Underlying.Field.LengthInDocument)
                        throw new ArgumentOutOfRangeException("maxAllowableMissingMarks", maxAllowableMissingMarks, string.Format("Must be between 0 and {0}", Underlying.Field.LengthInDocument));

                    Underlying.MaxAllowableMissingMarks = maxAllowableMissingMarks;
                    return this;
                }
                /// <summary>
                /// Same inclusive 0 to LengthInDocument range as MaxAllowableMissingMarks.
                /// </summary>
                public Item MaxAllowableMultipleMarks(int maxAllowableMultipleMarks = 0)
                {
                    if (maxAllowableMultipleMarks < 0 || maxAllowableMultipleMarks > Underlying.Field.LengthInDocument)
                        throw new ArgumentOutOfRangeException("maxAllowableMultipleMarks", maxAllowableMultipleMarks, string.Format("Must be between 0 and {0}", Underlying.Field.LengthInDocument));

                    Underlying.MaxAllowableMultipleMarks = maxAllowableMultipleMarks;
                    return this;
                }
            }
            // -------------------------------------------------------------
            public class Graybox : EditRule
            {
                internal Graybox(ApplicationDefinition.EditRule editRule) : base(editRule)
                {
                }

                /// <summary>
                /// Accepts 0 to 15 inclusive; 5 is used when no value is given.
                /// </summary>
                public Graybox Threshold(int value = 5)
                {
                    if (value < 0 || value > 15)
                        throw new ArgumentOutOfRangeException("value", value, "Graybox threshold must be between 0 and 15. Defining edit rule for '" + Underlying.FieldName + "' in document '" + Underlying.DocumentName + "'. ");

                    Underlying.GrayboxThreshold = value;
                    return this;
                }
            }
            // -------------------------------------------------------------
            public sealed class AdvancedCharacterRecognition : Graybox
            {
                internal AdvancedCharacterRecognition(ApplicationDefinition.EditRule editRule) : base(editRule) { }

                /// <summary>
                /// Called with no argument, it turns the option on.
                /// </summary>
                public AdvancedCharacterRecognition DisplayHighestConfidenceCharacter(bool value = true)
                {
                    Underlying.DisplayHighestConfidenceCharacter = value;
                    return this;
                }

                /// <summary>
                /// Always turns replace-all on, together with the allowed count of questionable
                /// characters and the replacement character.
                /// </summary>
                public AdvancedCharacterRecognition ReplaceAll(int allowableQuestionableCharacters = 0, ReplacementCharacter replaceWith = ReplacementCharacter.QuestionMark)
                {
                    Underlying.ReplaceAllWhenMaxQuestionableCharactersExceeded = true;
                    Underlying.MaxQuestionableCharacters = allowableQuestionableCharacters;
                    Underlying.ReplacementCharacter = replaceWith;
                    return this;
                }

                /// <summary>
                /// Defaults to Fail when no action is given.
                /// </summary>
                public AdvancedCharacterRecognition ConfidenceFailure(ProgramActionOnFailure action = ProgramActionOnFailure.Fail)
                {
                    Underlying.ProgramActionConfidenceFailure = action;
                    return this;
                }
            }
            // -------------------------------------------------------------
        }
    }
}
