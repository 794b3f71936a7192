using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System;
using System.Linq;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    /// <summary>
    /// Fluent entry point for adding documents to one application.
    /// </summary>
    public sealed class Documents
    {
        public static readonly int MaxDocuments = ApplicationDefinition.Application.MaxDocuments;
        Renvivik.ScanTools.Prisma.ApplicationDefinition.Application App;

        internal Documents(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application app)
        {
            App = app;
        }


        #region Documents

        /// <summary>
        /// Define a new document for this application
        /// </summary>
        /// <param name="recordName">Name of the record of the document; an existing record is reused</param>
        /// <param name="name">Name of the document</param>
        /// <param name="frontTimingMarkCount">Number of timing marks on the front of the first sheet</param>
        /// <param name="id">Optional FormIds of the first sheet</param>
        /// <param name="frontClip">Optional full-page clip for the front</param>
        /// <param name="backTimingMarkCount">Number of timing marks on the back of the first sheet</param>
        /// <param name="backClip">Optional full-page clip for the back</param>
        /// <param name="more">Optional callback to define the document further</param>
        public Documents Document(string recordName, string name , int frontTimingMarkCount, ApplicationDefinition.FormId[] id = null, Clip frontClip = null, int backTimingMarkCount = 0, Clip backClip = null, Action<Document> more = null) 
        {
            // Records which already exist are shared; the flag later freezes the record seen by
            // the more callback.
            var recordIsExisting = false;

            Record.ValidateName(recordName);
            // SingleOrDefault throws if more than one record carries the same name.
            var record = App.Records.SingleOrDefault((r)=>r.Name == recordName);
            if (record == null)
            {
                record = App.NewRecord(recordName);
            }
            else
            {
                recordIsExisting = true;
            }

            // Document name is validated before any timing-mark checks so a bad name is reported
            // first, though the record may already have been created.
            Builder.Document.ValidateName(name); //preliminary validation

            if (frontTimingMarkCount == 0 && backTimingMarkCount == 0)
            {
                throw new ArgumentOutOfRangeException("frontTimingMarkCount or backTimingMarkCount", frontTimingMarkCount, "Timing marks not specified for any side. You should call ApplicationWithSingletonPlainPaperForm to create a plain paper application.");
            }

            if (frontTimingMarkCount < 0 || frontTimingMarkCount > ApplicationDefinition.Sheet.MaxTimingMarks)
            {
                throw new ArgumentOutOfRangeException(nameof(frontTimingMarkCount), frontTimingMarkCount, $"Must be between 0 and {ApplicationDefinition.Sheet.MaxTimingMarks}.");
            }

            if (backTimingMarkCount < 0 || backTimingMarkCount > ApplicationDefinition.Sheet.MaxTimingMarks)
            {
                throw new ArgumentOutOfRangeException(nameof(backTimingMarkCount), backTimingMarkCount, $"Must be between 0 and {ApplicationDefinition.Sheet.MaxTimingMarks}.");
            }

            if (id == null || id.Length < 1)
            {
                // Only one sheet in the whole application may lack form IDs; the first sheet of a
                // new document follows the same rule as Sheet.
                var sheetCountWithNoFormIds = App.Documents.SelectMany(d => d.Sheets, (d, s) => new { d, s }).Where(a => a.s.FormIds.Count < 1).Count();
                if (sheetCountWithNoFormIds > 0)
                {
                    throw new ArgumentException("FormId array cannot be empty. There can be only one sheet in an application which has no form IDs defined.", "id");
                }
            }

            var doc = App.NewDocument(name, record);

            var s = doc.CreateSheet();

            var front = s.Front;
            var back = s.Back;

            front.TimingMarkCount = frontTimingMarkCount;
            back.TimingMarkCount = backTimingMarkCount;

            if (id != null && id.Length > 0)
            {
                s.SetFormIds(id);
            }

            // The sheet must be in the document before clip names are populated, since that step
            // names the last sheet.
            doc.AddSheet(s);

            Builder.Document.PopulateFullPageClipNames(doc, frontClip, backClip);

            front.BackgroundImageCanUseForMerge = true;
            back.BackgroundImageCanUseForMerge = true;

            if (more!=null)
            {
                var d = new Builder.Document(doc);
                // An existing record is frozen for the callback so fields defined by another
                // document are not changed through this one.
                d.Record.IsFrozen = recordIsExisting;
                more(d);
            }

            return this;
        }

        /// <summary>
        /// Create a new Document with the specified name, using a record of the same name.  Self-referential method for fluent builder
        /// </summary>
        /// <param name="name">Provide a unique name for this document</param>
        /// <param name="frontTimingMarkCount">Number of timing marks on the front of the first sheet</param>
        /// <param name="id">Optional FormIds of the first sheet</param>
        /// <param name="frontClip">Optional full-page clip for the front</param>
        /// <param name="backTimingMarkCount">Number of timing marks on the back of the first sheet</param>
        /// <param name="backClip">Optional full-page clip for the back</param>
        /// <param name="more">Optional callback to define the document further</param>
        public Documents Document(string name, int frontTimingMarkCount, ApplicationDefinition.FormId[] id = null, Clip frontClip = null, int backTimingMarkCount = 0, Clip backClip = null, Action<Document> more = null)
        {
            // Name is validated here as a document name; the full overload then also validates it
            // as a record name.
            Builder.Document.ValidateName(name);
            return Document(name, name, frontTimingMarkCount, id, frontClip, backTimingMarkCount, backClip, more);
        }
        #endregion Documents
    }
}
