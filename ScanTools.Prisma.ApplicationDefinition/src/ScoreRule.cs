/*
 * Keeps a document, an optional total-score field in that document's record, and an ordered list
 * of subtests that belong to one application. The constructor stores the document before assigning
 * the total field, because the field setter checks the field against that document's record. All
 * additions go through InsertSubtest, which checks document, application and field membership
 * before it sets the subtest's application and inserts it. Removing or clearing sets each
 * subtest's application back to null. Validate then checks that every subtest still shares this
 * rule's application and asks each one to validate itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition {
    [DebuggerDisplay("DocumentName={DocumentName}, TotalScoreFieldName={TotalScoreFieldName}")]
    public sealed class ScoreRule : ApplicationElement {
        internal ScoreRule(Application application, Document document, Field totalScoreField) : base(application) {
            this._Document = document;
            // The name is taken once, here, and an empty string stands in for a missing document,
            // so ToString and the designer never see null.
            this._DocumentName = (document == null) ? string.Empty : document.Name;
            // Goes through the property setter rather than the field, so the record-membership
            // checks and the cached name apply from construction on.
            this.TotalScoreField = totalScoreField;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public sealed override void Validate() {
            // A missing application is reported outside the try block, so it is raised as a plain
            // InvalidOperationException and not wrapped.
            Application application = this._Application;
            if (application == null) {
                throw new System.InvalidOperationException("Score rule must be associated with an application.");
            }
            // The index goes up before subtest.Validate runs, so the reported number depends on
            // the failure: an application mismatch on the first subtest reports 0, while a
            // Validate failure in the first subtest reports 1.
            int index = 0;
            try {
                foreach (Subtest subtest in this._Subtests) {
                    Application otherApplication = subtest._Application;
                    if (application != otherApplication) {
                        throw new System.InvalidOperationException("Subtest is associated with another application.");
                    }
                    index++;
                    subtest.Validate();
                }
            } catch (Exception exception) {
                // Any failure inside the loop, including the application mismatch above, is
                // wrapped with the subtest number and the original exception kept as the inner
                // exception.
                throw new ApplicationDefinitionException(string.Format("Score rule validation error in subtest {0}.", index), exception);
            } catch {
                throw new ApplicationDefinitionException(string.Format("Score rule validation error in subtest {0}.", index));
            }
        }

        internal sealed override void AppendDescriptionTo(StringBuilder desc) {
            // The total-score line is written only when a field is set, followed by each subtest's
            // own description in list order.
            if (this._TotalScoreField != null) {
                string fieldName = this._TotalScoreFieldName;
                desc.AppendFormat("\t\tStore total score in field: {0}", fieldName);
                desc.AppendLine();
            }
            foreach (Subtest subtest in this._Subtests.AsReadOnly()) {
                subtest.AppendDescriptionTo(desc);
            }
        }

        public sealed override string ToString() {
            // Both values are quoted; an unset total field shows as an empty string, since the
            // constructor always runs the setter.
            return string.Format("DocumentName=\"{0}\", TotalScoreFieldName=\"{1}\"", this._DocumentName, this._TotalScoreFieldName);
        }

        // Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Document Document {
            get {
                return this._Document;
            }
        }

        /// <summary>
        /// The designer gets this name in place of the Document object, which is hidden from
        /// serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), EditorBrowsable(EditorBrowsableState.Never), DisplayName("Document")]
        public string DocumentName {
            get {
                return this._DocumentName;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Field TotalScoreField {
            get {
                return this._TotalScoreField;
            }
            // A null value always gets through the checks and clears both the field and its cached
            // name; a non-null value needs a document, a record, and membership in that record's
            // fields.
            set {
                if (value != null) {
                    Document document = this._Document;
                    if (document == null) {
                        throw new System.InvalidOperationException("Score rule must be associated with a document before setting total field");
                    }
                    Record record = document.Record;
                    if (record == null) {
                        throw new System.InvalidOperationException("Record for document in score rule must be specified");
                    }
                    if (!this._Document.Record._Fields.Contains(value)) {
                        throw new System.InvalidOperationException("Field must belong to record for document in score rule.");
                    }
                }
                // The read-only check runs after the argument checks, so an invalid field throws
                // for its own reason even on a read-only rule.
                base.CheckReadOnly();
                this._TotalScoreField = value;
                // The cached name is kept in step with the field for ToString, the description and
                // designer serialization.
                this._TotalScoreFieldName = (value == null) ? string.Empty : value.Name;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), EditorBrowsable(EditorBrowsableState.Never), DisplayName("TotalScoreField"), DefaultValue("")]
        public string TotalScoreFieldName {
            get {
                return this._TotalScoreFieldName;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ReadOnlyCollection<Subtest> Subtests {
            get {
                // A read-only wrapper over the live list, so callers see later changes but must
                // use the methods below to change it.
                return this._Subtests.AsReadOnly();
            }
        }

        // Methods
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddSubtest(Subtest subtest) {
            // Appending is an insert at Count, so all of InsertSubtest's checks apply.
            this.InsertSubtest(this._Subtests.Count, subtest);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearSubtests() {
            base.CheckReadOnly();
            // Each subtest's application is set to null before the list is emptied, so
            // InsertSubtest will accept these subtests again later.
            foreach (Subtest subtest in this._Subtests) {
                subtest._Application = null;
            }
            this._Subtests.Clear();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Subtest CreateSubtest(Document document, Field field) {
            if (document == null) {
                throw new ArgumentNullException("document");
            }
            Application application = this._Application;
            if (application == null) {
                throw new System.InvalidOperationException("Score rule must be associated with an application before you can create a subtest.");
            }
            if (!application.Documents.Contains(document)) {
                throw new System.InvalidOperationException("Document in score rule must belong to the application.");
            }
            if (document != this._Document) {
                throw new System.InvalidOperationException("Document in subtest must be the same as document in score rule");
            }
            // The field is optional; only a non-null field must belong to the document's record.
            if (field != null) {
                Record record = document.Record;
                if (record == null) {
                    throw new System.InvalidOperationException("Record for document in scoreRule must be specified.");
                }
                if (!document.Record._Fields.Contains(field)) {
                    throw new System.InvalidOperationException("Field must belong to record for document in score rule.");
                }
            }
            base.CheckReadOnly();
            return new Subtest(this._Application, document, field);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void InsertSubtest(int indexAt, Subtest subtest) {
            if (subtest == null) {
                throw new ArgumentNullException("subtest");
            }
            // Valid positions are 0 to Count inclusive: with 3 subtests, indexAt 3 appends and
            // indexAt 4 throws.
            if ((indexAt < 0) || (indexAt > this._Subtests.Count)) {
                throw new ArgumentOutOfRangeException("indexAt", indexAt, string.Format(Application.FormatProvider, "indexAt argument must be greater than or equal to 0 and less than {0}", this._Subtests.Count));
            }
            if (subtest.Document != this._Document) {
                throw new System.InvalidOperationException("Document in subtest must be the same as document in score rule");
            }
            // The same instance cannot appear twice; IndexOf uses the subtest's equality, not its
            // position.
            if (this._Subtests.IndexOf(subtest) >= 0) {
                throw new System.InvalidOperationException("Subtest is already present within the score rule.");
            }
            Application application = this._Application;
            if (application == null) {
                throw new System.InvalidOperationException("Score rule must be associated with an application before you can add a subtest.");
            }
            Application subtestApplication = subtest._Application;
            // A subtest with no application is taken in and given this rule's application; one
            // that already has this application is also accepted.
            if ((subtestApplication != null) && (application != subtestApplication)) {
                throw new System.InvalidOperationException("Subtest is associated with another application.");
            }
            if (!application.Documents.Contains(this._Document)) {
                throw new System.InvalidOperationException("Document in score rule must belong to the application.");
            }
            if (subtest.SubtestScoreField != null) {
                Record record = this._Document.Record;
                if (record == null) {
                    throw new System.InvalidOperationException("Record for document in score rule must be specified.");
                }
                if (!this._Document.Record._Fields.Contains(subtest.SubtestScoreField)) {
                    throw new System.InvalidOperationException("Field in subtest must belong to record for document in score rule.");
                }
            }
            base.CheckReadOnly();
            // The application is set only after every check and the read-only check pass, so a
            // failed insert leaves the subtest unchanged.
            subtest._Application = this._Application;
            this._Subtests.Insert(indexAt, subtest);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Subtest NewSubtest(Document document, Field field) {
            // CreateSubtest's document and field checks run first, then InsertSubtest's full
            // checks before the append.
            Subtest subtest = this.CreateSubtest(document, field);
            this.InsertSubtest(this._Subtests.Count, subtest);
            return subtest;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RemoveSubtest(Subtest subtest) {
            if (subtest == null) {
                throw new ArgumentNullException("subtest");
            }
            // Removing a subtest that is not in the list throws instead of doing nothing.
            if (this._Subtests.IndexOf(subtest) < 0) {
                throw new System.InvalidOperationException("Subtest not found within the score rule");
            }
            base.CheckReadOnly();
            this._Subtests.Remove(subtest);
            // Set to null after removal so the subtest can be inserted into this or another rule
            // later.
            subtest._Application = null;
        }

        // Fields
        private Document _Document;
        private string _DocumentName;
        /// <summary>
        /// Order matters: it sets the order of descriptions and the numbers in Validate's error
        /// messages.
        /// </summary>
        private List<Subtest> _Subtests = new List<Subtest>();
        private Field _TotalScoreField;
        private string _TotalScoreFieldName;
    }
}
