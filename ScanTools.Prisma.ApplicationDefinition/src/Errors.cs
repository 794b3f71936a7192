/*
 * Builds the user messages for two definition rules: sheets must not have identical Form ID marks,
 * and a sheet without timing marks is allowed only in a one-document application with a single
 * sheet. Each method looks up the positions of the documents and sheets it is given with IndexOf
 * and turns them into 1-based numbers. It then picks the template whose wording fits which
 * positions were found.
 */
using System;
using System.Diagnostics;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    /// <summary>
    /// This class contains resource constant strings
    /// </summary>
    internal static class Errors
    {
        #region Public Constants

        /// <summary>
        /// The three templates differ by how much they name: document and sheet on both sides, a
        /// new sheet against an existing document and sheet, or two sheets of one document.
        /// </summary>
        public static readonly string S_ERR2DOCSAMESKUNK = "Document {0}, sheet {1} has identical Form ID marks to document {2}, sheet {3}.";
        public static readonly string S_ERR2DOCSAMESKUNK2 = "Sheet #{0} has identical Form ID marks to document #{1}, sheet #{2}.";
        public static readonly string S_ERR2DOCSAMESKUNK3 = "Sheet #{0} has identical Form ID marks to sheet #{1}.";

        public static readonly string S_ERRNOTMMORETHANONESHEET = "Sheet #{0} has no timing marks. " +
            "This is only allowed on documents with a single sheet in an application with one document. The document you are defining has more than one sheet.";
        public static readonly string S_ERRNOTMMORETHANONESHEET2 = "Sheet has no timing marks. " +
            "This is only allowed on documents with a single sheet in an application with one document. The document you are defining has more than one sheet.";
        public static readonly string S_ERRNOTMMORETHANONESHEET3 = "Sheet #{0} has no timing marks. So has document #{1}, sheet #{2}. " +
            "This is only allowed on documents with a single sheet in an application with one document.";
        public static readonly string S_ERRNOTMMORETHANONESHEET4 = "Document has a sheet with no timing marks. So has document #{0}. " +
            "This is only allowed on documents with a single sheet in an application with one document.";

        public static readonly string S_ERRNOTTMMORETHANONEDOCUMENT = "Sheet #{0} has no timing marks. " +
            "This is only allowed in an application with one document. Your application already has at least one document defined.";
        public static readonly string S_ERRNOTTMMORETHANONEDOCUMENT2 = "Sheet has no timing marks. " +
            "This is only allowed in an application with one document. Your application already has at least one document defined.";

        #endregion

        #region Public Methods

        /// <summary>
        /// Both sheets are looked up in the same document. A sheet that is not in the list gets
        /// IndexOf -1 and appears as sheet #0.
        /// </summary>
        public static string NonUniqueFormIds(Document document, Sheet sheet1, Sheet sheet2)
        {
            int sheetIndex1 = document.Sheets.IndexOf(sheet1);
            int sheetIndex2 = document.Sheets.IndexOf(sheet2);

            return string.Format(S_ERR2DOCSAMESKUNK3, sheetIndex1 + 1, sheetIndex2 + 1);
        }

        public static string NonUniqueFormIds(Application application, Document document1, Sheet sheet1, Document document2, Sheet sheet2)
        {
            int documentIndex1 = application.Documents.IndexOf(document1);
            int sheetIndex1 = document1.Sheets.IndexOf(sheet1);
            // For example, a document with 3 sheets and a sheet that has not been added yet gives
            // index 3, which appears as "Sheet #4".
            if (-1 == sheetIndex1) // -1 is used for the last added sheet
                sheetIndex1 = document1.Sheets.Count;

            int documentIndex2 = application.Documents.IndexOf(document2);
            int sheetIndex2 = document2.Sheets.IndexOf(sheet2);

            // A document that is not yet in the application cannot be numbered, so the shorter
            // template leaves it out.
            if (0 > documentIndex1)
                return string.Format(S_ERR2DOCSAMESKUNK2, sheetIndex1 + 1, documentIndex2 + 1, sheetIndex2 + 1);

            return string.Format(S_ERR2DOCSAMESKUNK, documentIndex1 + 1, sheetIndex1 + 1, documentIndex2 + 1, sheetIndex2 + 1);
        }

        public static string NoTimingMarks(Application application, Document document1, Document document2)
        {
            int documentIndex2 = application.Documents.IndexOf(document2);

            // Debug.Assert runs only in debug builds. In a release build a missing document shows
            // as #0.
            Debug.Assert(documentIndex2 >= 0);

            return string.Format(S_ERRNOTMMORETHANONESHEET4, documentIndex2 + 1);
        }

        public static string NoTimingMarks(Application application, Document document1, Sheet sheet1, Document document2, Sheet sheet2)
        {
            int sheetIndex1 = document1.Sheets.IndexOf(sheet1);

            // These asserts check only in debug builds. Without them, a position of -1 appears as
            // 0 in the message.
            Debug.Assert(sheetIndex1 >= 0);

            int documentIndex2 = application.Documents.IndexOf(document2);

            Debug.Assert(documentIndex2 >= 0);

            int sheetIndex2 = document2.Sheets.IndexOf(sheet2);

            Debug.Assert(sheetIndex2 >= 0);

            return string.Format(S_ERRNOTMMORETHANONESHEET3, sheetIndex1 + 1, documentIndex2 + 1, sheetIndex2 + 1);
        }

        /// <summary>
        /// A sheet that is not yet in the document gets the template without a sheet number.
        /// Otherwise its 1-based position is inserted, for example index 1 gives "Sheet #2".
        /// </summary>
        public static string NoTimingMarks(Document document, Sheet sheet)
        {
            int sheetIndex = document.Sheets.IndexOf(sheet);

            if (0 > sheetIndex)
                return S_ERRNOTMMORETHANONESHEET2;

            return string.Format(S_ERRNOTMMORETHANONESHEET, sheetIndex + 1);
        }

        /// <summary>
        /// This follows the same found-or-not choice as NoTimingMarks(Document, Sheet), but uses
        /// the wording for an application that already has a document.
        /// </summary>
        public static string NoTimingMarksDocumentExists(Document document, Sheet sheet)
        {
            int sheetIndex = document.Sheets.IndexOf(sheet);
            if (0 > sheetIndex)
                return S_ERRNOTTMMORETHANONEDOCUMENT2;

            return string.Format(S_ERRNOTTMMORETHANONEDOCUMENT, sheetIndex + 1);
        }

        #endregion
    }
}
