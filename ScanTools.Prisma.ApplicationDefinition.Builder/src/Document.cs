/*
 * Wraps one application-definition document in a fluent builder: each public method except the
 * indexer and the static naming helpers edits the wrapped model and returns the same builder so
 * calls can be chained. Sheet adds further sheets after checking timing-mark counts and form IDs,
 * then names their full-page clips through PopulateFullPageClipNames, which other builder code
 * also calls for a document's first sheet. The edit, subtest and total-score methods forward to
 * the application-wide EditProfile and ScoreProfile singletons keyed by this document's name, and
 * the overloads without a profile name create a default profile when none exists. A single Record
 * wrapper is created on first use and handed to every callback, so state set on it persists
 * between callbacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    public sealed class Document : IShow<Document>
    {
        /// <summary>
        /// When true don't re-entrant the Sheet method to start another sheet
        /// </summary>
        bool LockSheetMethod = false;

        /// <summary>
        /// The wrapped model document; builder methods read and write it directly rather than
        /// keeping their own copies of its settings.
        /// </summary>
        internal ApplicationDefinition.Document _Document;

        /// <summary>
        /// Cached wrapper over the document's record, null until getRecord first runs.
        /// </summary>
        private Record _Record;

        /// <summary>
        /// Mirror the model's limits so callers of the builder can check sizes without touching the
        /// model types.
        /// </summary>
        public static int MaxSheets { get; } = ApplicationDefinition.Document.MaxSheets;
        public static int MaxName { get; } = ApplicationDefinition.Document.MaxName;

        #region Sheets

        /// <summary>
        /// Defines the next sheet in the document
        /// </summary>
        /// <param name="frontTimingMarkCount">Specifies the number of timing marks for the front of the sheet. (Valid values are 0 to Sheet.MaxTimingMarks)</param>
        /// <param name="backTimingMarkCount">Specifies the number of timing marks for the back of the sheet. (Valid values are 0 to Sheet.MaxTimingMarks)</param>
        /// <param name="id">Optional form IDs of the sheet</param>
        /// <param name="frontClip">Optional full-page clip for the front</param>
        /// <param name="backClip">Optional full-page clip for the back</param>
        /// <param name="more">Optional callback to define the sheet further</param>
        public Document Sheet(int frontTimingMarkCount, int backTimingMarkCount, ApplicationDefinition.FormId[] id = null, Clip frontClip = null, Clip backClip = null, Action<Record, Sheet> more = null)
        {
            try
            {
                // The flag is still set while the callback at the end of this method runs, so a
                // call to Sheet from inside that callback lands here and throws instead of
                // starting a sheet in the middle of another.
                if (LockSheetMethod)
                {
                    throw new InvalidOperationException("Attempt to build another sheet while building a sheet.");
                }

                LockSheetMethod = true;

                // A sheet needs timing marks on at least one side; 0/0 is the plain-paper case
                // handled by a different entry point. This test comes before the per-side range
                // checks, so 0/0 reports this message rather than a range error.
                if (frontTimingMarkCount == 0 && backTimingMarkCount == 0)
                {
                    throw new ArgumentOutOfRangeException("frontTimingMarkCount or backTimingMarkCount", frontTimingMarkCount, "Timing marks not specified for any side. You should call ApplicationWithSingletonPlainPaperForm to create a plain paper application.");
                }

                if (frontTimingMarkCount < 0 || frontTimingMarkCount > ApplicationDefinition.Sheet.MaxTimingMarks)
                {
                    throw new ArgumentOutOfRangeException("frontTimingMarkCount", frontTimingMarkCount, $"Must be between 0 and {ApplicationDefinition.Sheet.MaxTimingMarks}.");
                }

                if (backTimingMarkCount < 0 || backTimingMarkCount > ApplicationDefinition.Sheet.MaxTimingMarks)
                {
                    throw new ArgumentOutOfRangeException("backTimingMarkCount", backTimingMarkCount, $"Must be between 0 and {ApplicationDefinition.Sheet.MaxTimingMarks}.");
                }

                // At most one sheet in the whole application, across all documents, may lack form
                // IDs. The new sheet is not added yet, so only existing sheets are counted: if any
                // of them has no IDs, a second ID-less sheet is refused.
                if (id == null || id.Length < 1)
                {
                    var sheetCountWithNoFormIds = _Document.Application.Documents.SelectMany(d => d.Sheets, (d, s) => new { d, s }).Where(a => a.s.FormIds.Count < 1).Count();
                    if (sheetCountWithNoFormIds > 0)
                    {
                        throw new ArgumentException("FormId array cannot be empty. There can be only one sheet in an application which has no form IDs defined.", "id");
                    }
                }

                // The count is taken before AddSheet, so with two existing sheets the new one is
                // named "Sheet #3".
                var SheetNumber = _Document.Sheets.Count + 1;
                var name = $"Sheet #{SheetNumber}";

                var s = _Document.CreateSheet();
                s.Name = name;

                var front = s.Front;
                var back = s.Back;

                front.TimingMarkCount = frontTimingMarkCount;
                back.TimingMarkCount = backTimingMarkCount;
                // With no IDs the sheet keeps an empty form-ID list, which is what the check above
                // counts on later calls.
                if (id != null && id.Length > 0)
                {
                    s.SetFormIds(id);
                }

                // Must come before PopulateFullPageClipNames, which names the clips of the last
                // sheet in the list; called earlier it would rename the previous sheet's clips.
                _Document.AddSheet(s);
                front.BackgroundImageCanUseForMerge = true;
                back.BackgroundImageCanUseForMerge = true;

                PopulateFullPageClipNames(_Document, frontClip, backClip);

                // The callback runs while LockSheetMethod is still true and receives the shared
                // Record wrapper plus a new Sheet wrapper over the model sheet just added.
                if (more != null)
                {
                    more(this.Record, new Sheet(s));
                }

                return this;
            }
            finally
            {
                // Cleared on every exit so that a validation exception does not leave later Sheet
                // calls locked out.
                LockSheetMethod = false;
            }
        }

        /// <summary>
        /// With no argument the document is set to Numbered sequencing.
        /// </summary>
        public Document BookletSequencing(BookletSequence bookletSequence = BookletSequence.Numbered)
        {
            _Document.BookletSequence = bookletSequence;
            return this;
        }
        #endregion Sheets

        #region Output Record
        /// <summary>
        /// Sets the model's SuppressDataOutput flag; passing false turns suppression back off.
        /// </summary>
        public Document SupressWritingOutputRecord(bool value = true)
        {
            _Document.SuppressDataOutput = value;
            return this;
        }
        #endregion

        #region Editing
        public Document ClipFullSheetOnEditFailures(bool value = true)
        {
            _Document.ClipSheetsOnEdit = value;
            return this;
        }

        #endregion Editing

        #region Naming

        public static char[] GetInvalidNameChars()
        {
            return ApplicationDefinition.Document.GetInvalidNameChars();
        }

        /// <summary>
        /// Non-throwing check: null, blank, too long or containing an invalid character all give
        /// false before the identifier test runs.
        /// </summary>
        public static bool IsValidName(string name)
        {
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }

            if (name.Length > MaxName)
            {
                return false;
            }

            if (name.IndexOfAny(GetInvalidNameChars()) >= 0)
            {
                return false;
            }

            return StringExtensions.IsPrismaIdentifier(name);
        }

        /// <summary>
        /// Throwing counterpart of IsValidName, run before a document is created; its last test is
        /// the model's own IsValidName rather than IsPrismaIdentifier, and the failures raise
        /// different exception types.
        /// </summary>
        internal static void ValidateName(string name)
        {
            name.ValidateAsPrismaSDKName();
            if (name.Length > MaxName)
            {
                throw new ApplicationDefinitionException($"The length of the document name cannot be more than {MaxName}.");
            }

            if (name.IndexOfAny(GetInvalidNameChars()) >= 0)
            {
                throw new ArgumentException("Contains characters that are invalid for naming a Document. See GetInvalidNameChars method.", "name");
            }

            if (!ApplicationDefinition.Document.IsValidName(name))
            {
                throw new ArgumentException("Not a valid identifier for naming a Document", "name");
            }
        }
        #endregion Naming

        #region Clips

        /// <summary>
        /// Assign the full-page clip names of the last sheet, from the given clips or from defaults
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="frontClip"></param>
        /// <param name="backClip"></param>
        internal static void PopulateFullPageClipNames(ApplicationDefinition.Document doc, Clip frontClip = null, Clip backClip = null)
        {
            // Relies on the caller having just added the sheet, so Last is the sheet being set up;
            // its one-based position goes into the default clip names.
            var sheet = doc.Sheets.Last();

            var sheetNum = doc.Sheets.IndexOf(sheet) + 1;

            var front = sheet.Front;
            var back = sheet.Back;

            // A supplied clip must not reuse a clip name already held by any sheet of this
            // document; its rotation is copied along with the name.
            if (frontClip != null)
            {
                doc.EnsureUniqueClip(frontClip.Name, nameof(frontClip));
                front.ClipName = frontClip.Name;
                front.ClipRotation = frontClip.Rotation;
            }
            else //create a default clip name for the front
            {
                // The default name is built from the document name and sheet number. When too long
                // only the tail is kept: a name 5 characters over Clip.MaxName loses its first 5
                // characters, so the side and sheet number survive.
                var name = $"{doc.Name} - Front Sheet {sheetNum}";
                if (name.Length > Clip.MaxName)
                {
                    name = name.Substring(name.Length - Clip.MaxName);
                }
                front.ClipName = name;
            }

            // The front name is already set when this check runs, so a back clip with the same
            // name as this sheet's front clip is rejected too.
            if (backClip != null)
            {
                doc.EnsureUniqueClip(backClip.Name, nameof(backClip));
                back.ClipName = backClip.Name;
                back.ClipRotation = backClip.Rotation;
            }
            else
            {
                var name = $"{doc.Name} - Back Sheet {sheetNum}";
                if (name.Length > Clip.MaxName)
                {
                    name = name.Substring(name.Length - Clip.MaxName);
                }
                back.ClipName = name;
            }
        }

        #endregion Clips


        #region Settings overrides

        /// <summary>
        /// Only builder code creates these wrappers, around a model document that already exists.
        /// </summary>
        internal Document(ApplicationDefinition.Document _document)
        {
            this._Document = _document;
        }
        /// <summary>
        /// Creates one Record wrapper per builder on first use and reuses it, so every callback
        /// sees the same wrapper and any flag set on it, such as IsFrozen, stays in effect.
        /// </summary>
        private Record getRecord()
        {
            if (_Record == null)
            {
                _Record = new Record(_Document.Record);
            }
            return _Record;
        }

        internal Record Record => getRecord();

        /// <summary>
        /// Runs the callback on the document's first sheet; LINQ First throws
        /// InvalidOperationException when the document has no sheets.
        /// </summary>
        public Document PrimarySheet(Action<Record, Sheet> more)
        {
            if (more == null)
            {
                throw new ArgumentNullException($"{nameof(more)}");
            }

            var sheet = _Document.Sheets.First();

            more(this.Record, new Sheet(sheet));

            return this;
        }

        /// <summary>
        /// Each access builds a new Field wrapper over the named field of the document's record.
        /// </summary>
        public Field this[string fieldName]
        {
            get
            {
                return new Field(_Document.Record[fieldName]);
            }
        }

        /// <summary>
        /// Hidden from IntelliSense; gives a callback the shared Record wrapper without going
        /// through a sheet.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ExcludeFromCodeCoverage]
        public Document OutputRecord(Action<Record> more)
        {
            if (more == null)
            {
                throw new ArgumentNullException($"{nameof(more)}");
            }

            more(Record);

            return this;
        }

        [ExcludeFromCodeCoverage]
        internal bool HasSheetWithNoTimingMarks() => _Document.HasSheetWithNoTimingMarks();

        [ExcludeFromCodeCoverage]
        internal bool HasFormIds() => _Document.Sheets[0].HasFormIds();


        #endregion Settings overrides

        #region Editing

        /// <summary>
        /// The named profile is resolved through EditProfile.Singleton, and the rule is keyed by
        /// this document's name plus the field name.
        /// </summary>
        public Document Edit(string editProfile, string field, Action<EditProfile.EditRule.Edit> more = null)
        {
            EditProfile
                .Singleton(_Document.Application, editProfile)
                .Edit(_Document.Name, field, more);

            return this;
        }

        /// <summary>
        /// Lets the overloads without a profile name work: a profile is created when none exists, a
        /// single one is reused, and more than one is ambiguous, so the caller must name it.
        /// </summary>
        internal void ImplicitlyCreateEditProfile()
        {
            if (_Document.Application.EditProfiles.Count < 1)
            {
                _Document.Application.NewEditProfile();
            }
            else if (_Document.Application.EditProfiles.Count > 1)
            {
                throw new InvalidOperationException("Application has more than 1 edit profile. You must explicitly specify the edit profile.");
            }
        }

        /// <summary>
        /// ImplicitlyCreateEditProfile has to run first so that Singleton without a name meets
        /// exactly one profile.
        /// </summary>
        public Document Edit(string field, Action<EditProfile.EditRule.Edit> more = null)
        {
            ImplicitlyCreateEditProfile();

            EditProfile
                .Singleton(_Document.Application)
                .Edit(_Document.Name, field, more);

            return this;
        }

        #region Edit Item

        public Document EditItemData(string editProfile, string field, Action<EditProfile.EditRule.Item> more = null)
        {
            EditProfile
                .Singleton(_Document.Application, editProfile)
                .Item(_Document.Name, field, more);

            return this;
        }

        /// <summary>
        /// Same pattern as Edit: ensure a single edit profile, then add an item rule for this
        /// document's field.
        /// </summary>
        public Document EditItemData(string field, Action<EditProfile.EditRule.Item> more = null)
        {
            ImplicitlyCreateEditProfile();

            EditProfile
                .Singleton(_Document.Application)
                .Item(_Document.Name, field, more);

            return this;
        }

        #endregion Edit Item

        #region Edit Graybox

        public Document EditGraybox(string editProfile, string field, Action<EditProfile.EditRule.Graybox> more = null)
        {
            EditProfile
                .Singleton(_Document.Application, editProfile)
                .Graybox(_Document.Name, field, more);

            return this;
        }

        /// <summary>
        /// Same pattern as Edit, adding a graybox rule instead.
        /// </summary>
        public Document EditGraybox(string field, Action<EditProfile.EditRule.Graybox> more = null)
        {
            ImplicitlyCreateEditProfile();

            EditProfile
                .Singleton(_Document.Application)
                .Graybox(_Document.Name, field, more);

            return this;
        }

        #endregion Edit Graybox

        #region Edit AdvancedCharacterRecognition

        public Document EditAdvancedCharacterRecognition(string editProfile, string field, Action<EditProfile.EditRule.AdvancedCharacterRecognition> more = null)
        {
            EditProfile
                .Singleton(_Document.Application, editProfile)
                .AdvancedCharacterRecognition(_Document.Name, field, more);

            return this;
        }

        /// <summary>
        /// Same pattern as Edit, adding an advanced character recognition rule instead.
        /// </summary>
        public Document EditAdvancedCharacterRecognition(string field, Action<EditProfile.EditRule.AdvancedCharacterRecognition> more = null)
        {
            ImplicitlyCreateEditProfile();

            EditProfile
                .Singleton(_Document.Application)
                .AdvancedCharacterRecognition(_Document.Name, field, more);

            return this;
        }

        #endregion Edit AdvancedCharacterRecognition

        #endregion Editing

        #region ScoreProfile

        /// <summary>
        /// Score counterpart of ImplicitlyCreateEditProfile: creates a profile when none exists and
        /// refuses to choose among several.
        /// </summary>
        internal void ImplicitlyCreateScoreProfile()
        {
            if (_Document.Application.ScoreProfiles.Count < 1)
            {
                _Document.Application.NewScoreProfile();
            }
            else if (_Document.Application.ScoreProfiles.Count > 1)
            {
                throw new InvalidOperationException("Application has more than 1 score profile. You must explicitly specify the score profile.");
            }
        }

        public Document Subtest(string name, ScoreProfile.Formula formula = null, string field = null, ScoreProfile.KeyData keys = null, Dictionary<string, string> translates = null)
        {
            ImplicitlyCreateScoreProfile();

            ScoreProfile
                .Singleton(_Document.Application)
                .Subtest(name, _Document.Name, formula, field, keys, translates);

            return this;
        }

        public Document Subtest(string scoreProfile, string name, ScoreProfile.Formula formula = null, string field = null, ScoreProfile.KeyData keys = null, Dictionary<string, string> translates = null)
        {
            // When the application has exactly one score profile and its name is blank, the given
            // name is replaced by that blank name, so the call resolves to the sole unnamed
            // profile whatever name was passed.
            if (_Document.Application.ScoreProfiles.Count == 1 && string.IsNullOrWhiteSpace(_Document.Application.ScoreProfiles[0].Name))
            {
                scoreProfile = _Document.Application.ScoreProfiles[0].Name;
            }
            ScoreProfile
                .Singleton(_Document.Application, scoreProfile)
                .Subtest(name, _Document.Name, formula, field, keys, translates);

            return this;
        }

        /// <summary>
        /// Reuses the first score rule already tied to this document or creates one, so a repeated
        /// call overwrites TotalScoreField rather than adding another rule.
        /// </summary>
        public Document TotalScore(string scoreProfile, string field)
        {
            var f = _Document.ScoreField(field);
            var sp = ScoreProfile.Singleton(_Document.Application, scoreProfile);
            var sr = sp.Underlying.ScoreRules.FirstOrDefault(rule => rule.Document == _Document)
                    ?? sp.Underlying.NewScoreRule(document: _Document);
            sr.TotalScoreField = f;
            return this;
        }

        /// <summary>
        /// Same as the named overload once a single score profile is ensured.
        /// </summary>
        public Document TotalScore(string field)
        {
            ImplicitlyCreateScoreProfile();

            var f = _Document.ScoreField(field);
            var sp = ScoreProfile.Singleton(_Document.Application);
            var sr = sp.Underlying.ScoreRules.FirstOrDefault(rule => rule.Document == _Document)
                    ?? sp.Underlying.NewScoreRule(document: _Document);
            sr.TotalScoreField = f;

            return this;
        }
        #endregion ScoreProfile

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ExcludeFromCodeCoverage]
        Document IShow<Document>.Show()
        {
            var i = _Document.Application.Documents.IndexOf(_Document);
            Application.Singleton.ShowDocument(i);
            return this;
        }
    }
}
