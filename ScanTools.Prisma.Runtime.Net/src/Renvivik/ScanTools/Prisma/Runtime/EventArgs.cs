/*
 * Defines the data handed to handlers of the session, sheet, document and scan-error events, and
 * one delegate type for each event. Every class is built internally from a ScanEventArgs; the
 * sealed classes only fix the ScanEventId passed to their base. The sheet and document classes
 * copy the sheet or document out of that ScanEventArgs once, at construction, into readonly
 * fields. Scan-error data is layered: the preview class carries the read-only error list, and
 * ScanErrorEventArgs adds the session position, a combined recovery text and the actions that can
 * resolve the error.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using Renvivik.ScanTools.Prisma.Runtime.Hosting;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>Base of the session, sheet and document event data: the session's application.</summary>
    public class SessionEventArgs : EventArgs, IDisposable
    {
        /// <summary>
        /// Kept for the life of the event data; Application reads through it on every access and
        /// does not copy it.
        /// </summary>
        private readonly ScanEventArgs _ScanEventArgs;

        /// <summary>The application definition the session scans with (loaded when first asked for).</summary>
        public Application Application { get { return _ScanEventArgs.Application; } }

        /// <summary>
        /// The event id is used only to name the failing event in the exception message when the
        /// data is missing.
        /// </summary>
        internal SessionEventArgs(ScanEventId eventId, ScanEventArgs scanEventArgs)
        {
            // A null ScanEventArgs is an internal fault, not a caller error, so it surfaces as
            // InternalException wrapping the ArgumentNullException.
            if (scanEventArgs == null)
                throw new InternalException(eventId.ToString(), new ArgumentNullException("scanEventArgs"));
            _ScanEventArgs = scanEventArgs;
        }

        /// <summary>
        /// Does nothing here; derived classes override it to release what they hold, and Dispose
        /// calls it with true.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        /// <summary>
        /// Handlers or the runtime may call this more than once; in this class it has no effect
        /// beyond the call to Dispose(true).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>Provides data for the sheet events: the sheet in the transport.</summary>
    public class SheetEventArgs : ScanSessionEventArgs
    {
        /// <summary>
        /// Read once from the ScanEventArgs after the base constructor runs, so later changes to
        /// that ScanEventArgs' Sheet are not reflected here.
        /// </summary>
        public readonly Sheet Sheet;

        internal SheetEventArgs(ScanEventId eventId, ScanEventArgs scanEventArgs) : base(eventId, scanEventArgs)
        {
            Sheet = scanEventArgs.Sheet;
        }
    }

    /// <summary>Provides data for the document events: the document being scanned.</summary>
    public class DocEventArgs : ScanSessionEventArgs
    {
        public readonly ScannedDocument Document;

        /// <summary>
        /// Takes the session's current document; the preview and error args use the other
        /// constructor to substitute a document when there is none.
        /// </summary>
        internal DocEventArgs(ScanEventId eventId, ScanEventArgs scanEventArgs) : this(eventId, scanEventArgs, scanEventArgs.Document) { }

        /// <summary>
        /// The document is stored as given, so a null passed here stays null in Document.
        /// </summary>
        internal DocEventArgs(ScanEventId eventId, ScanEventArgs scanEventArgs, ScannedDocument document) : base(eventId, scanEventArgs)
        {
            Document = document;
        }
    }

    public sealed class SessionInitEventArgs : ScanSessionEventArgs
    {
        internal SessionInitEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.SessionInit, scanEventArgs) { }
    }

    public sealed class SessionEndingEventArgs : ScanSessionEventArgs
    {
        internal SessionEndingEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.SessionEnding, scanEventArgs) { }
    }

    public sealed class SessionCompleteEventArgs : ScanSessionEventArgs
    {
        internal SessionCompleteEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.SessionComplete, scanEventArgs) { }
    }

    public sealed class WaitEventArgs : ScanSessionEventArgs
    {
        internal WaitEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.Wait, scanEventArgs) { }
    }

    public sealed class ScanErrorResolvedEventArgs : ScanSessionEventArgs
    {
        internal ScanErrorResolvedEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.ScanErrorResolved, scanEventArgs) { }
    }

    public sealed class SheetInitEventArgs : SheetEventArgs
    {
        internal SheetInitEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.SheetInit, scanEventArgs) { }
    }

    public sealed class SheetAcquiredEventArgs : SheetEventArgs
    {
        internal SheetAcquiredEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.SheetAcquired, scanEventArgs) { }
    }

    public sealed class SheetPrintAndStackEventArgs : SheetEventArgs
    {
        internal SheetPrintAndStackEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.SheetPrintAndStack, scanEventArgs) { }
    }

    public sealed class SheetStackedEventArgs : SheetEventArgs
    {
        internal SheetStackedEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.SheetStacked, scanEventArgs) { }
    }

    public sealed class SheetCompleteEventArgs : SheetEventArgs
    {
        internal SheetCompleteEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.SheetComplete, scanEventArgs) { }
    }

    public sealed class SheetCanceledEventArgs : SheetEventArgs
    {
        internal SheetCanceledEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.SheetCanceled, scanEventArgs) { }
    }

    public sealed class DocInitEventArgs : DocEventArgs
    {
        internal DocInitEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.DocInit, scanEventArgs) { }
    }

    public sealed class DocScoreEventArgs : DocEventArgs
    {
        internal DocScoreEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.DocScore, scanEventArgs) { }
    }

    public sealed class DocStackedEventArgs : DocEventArgs
    {
        internal DocStackedEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.DocStacked, scanEventArgs) { }
    }

    public sealed class DocCompleteEventArgs : DocEventArgs
    {
        internal DocCompleteEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.DocComplete, scanEventArgs) { }
    }

    public sealed class DocCanceledEventArgs : DocEventArgs
    {
        internal DocCanceledEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.DocCanceled, scanEventArgs) { }
    }

    public sealed class DocRejectedEventArgs : DocEventArgs
    {
        internal DocRejectedEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.DocRejected, scanEventArgs) { }
    }

    /// <summary>Raised before ScanError: the errors the scanner reported, before any dialog.</summary>
    public class ScanErrorPreviewEventArgs : DocEventArgs
    {
        /// <summary>
        /// A read-only view over the ScanErrors list: handlers cannot add or remove errors through
        /// it.
        /// </summary>
        public readonly IList<ScanError> Errors;

        internal ScanErrorPreviewEventArgs(ScanEventArgs scanEventArgs) : this(ScanEventId.ScanErrorPreview, scanEventArgs) { }

        /// <summary>An error outside a document (a jam before its first sheet) has a document numbered -1: no current document.</summary>
        internal ScanErrorPreviewEventArgs(ScanEventId eventId, ScanEventArgs scanEventArgs)
            : base(eventId, scanEventArgs, scanEventArgs.Document ?? new ScannedDocument(IntPtr.Zero))
        {
            // Errors is assigned here, before any derived constructor body runs, so
            // ScanErrorEventArgs can already iterate it.
            Errors = scanEventArgs.ScanErrors.AsReadOnly();
        }
    }

    /// <summary>
    /// A scan error for the operator: the errors, where the session stands (document, last field shown,
    /// the sheet expected next), the recovery text and the actions that resolve it.
    /// </summary>
    public sealed class ScanErrorEventArgs : ScanErrorPreviewEventArgs
    {
        public readonly string LastDisplayField;
        public readonly string ExpectedSheetString;
        public readonly string RecoveryMessage;
        public readonly IList<ScanErrorAction> Actions;

        /// <summary>
        /// Passes ScanEventId.ScanError through the preview's id-taking constructor, so Document
        /// and Errors are filled the same way as for the preview.
        /// </summary>
        internal ScanErrorEventArgs(ScanEventArgs scanEventArgs) : base(ScanEventId.ScanError, scanEventArgs)
        {
            LastDisplayField = scanEventArgs.LastDisplayField;
            // The expected sheet value is looked up as a MiscResource string, giving display text
            // rather than the raw value.
            ExpectedSheetString = new ScanToolsLink.ResourceManager<ScanToolsLink.MiscResource>().GetString(scanEventArgs.ExpectedSheet, true);
            // Collects only recovery instructions that are not null, empty or whitespace, in the
            // order of Errors.
            var recovery = new List<string>();
            foreach (ScanError error in Errors)
            {
                if (!string.IsNullOrWhiteSpace(error.RecoveryInstructions))
                    recovery.Add(error.RecoveryInstructions);
            }
            // Joined with single spaces: errors with "Remove the sheet.", "" and "Rescan." give
            // "Remove the sheet. Rescan."; with no usable instructions the result is the empty
            // string, not null.
            RecoveryMessage = string.Join(" ", recovery);
            // Like Errors, a read-only view: the operator chooses among these actions but cannot
            // change the list.
            Actions = scanEventArgs.ScanErrorActions.AsReadOnly();
        }
    }

    /// <summary>
    /// One delegate per event, each taking the sender and that event's own data class, so a handler
    /// receives the exact type for its event.
    /// </summary>
    public delegate void SessionInitEventDelegate(object sender, SessionInitEventArgs e);
    public delegate void SessionEndingEventDelegate(object sender, SessionEndingEventArgs e);
    public delegate void SessionCompleteEventDelegate(object sender, SessionCompleteEventArgs e);
    public delegate void SheetInitEventDelegate(object sender, SheetInitEventArgs e);
    public delegate void SheetAcquiredEventDelegate(object sender, SheetAcquiredEventArgs e);
    public delegate void SheetIdentifiedEventDelegate(object sender, SheetIdentifiedEventArgs e);
    public delegate void SheetResolvedEventDelegate(object sender, SheetResolvedEventArgs e);
    public delegate void SheetPrintAndStackEventDelegate(object sender, SheetPrintAndStackEventArgs e);
    public delegate void SheetStackedEventDelegate(object sender, SheetStackedEventArgs e);
    public delegate void SheetCompleteEventDelegate(object sender, SheetCompleteEventArgs e);
    public delegate void SheetCanceledEventDelegate(object sender, SheetCanceledEventArgs e);
    public delegate void ScanErrorResolvedEventDelegate(object sender, ScanErrorResolvedEventArgs e);
    public delegate void WaitEventDelegate(object sender, WaitEventArgs e);
    public delegate void ScoreEventDelegate(object sender, ScoreEventArgs e);
}

namespace Renvivik.ScanTools.Prisma.Runtime.Hosting
{
    /// <summary>
    /// Scanner search events are declared in the Hosting namespace, unlike the scan event delegates
    /// above.
    /// </summary>
    public delegate void ScannerSearchEventDelegate(object sender, ScannerSearchEventArgs e);
}
