/*
 * Connects a scanning session to handler code. It holds the per-session state: the _ScanEventArgs
 * object, a shared native render helper and the transform engine. Entry points whose names start
 * with an underscore open a ScanEventScope and raise the matching public event. They turn any
 * handler exception into the result of ConvertToCOMException and throw it. The public command
 * methods work only while _ScanEventArgs exists. AfterSessionComplete frees the session's
 * resources and then disposes the engine, and Dispose frees the same resources, nulling each
 * field, before it calls the base disposal.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Renvivik.ScanTools.Prisma.Runtime;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public partial class ScanEngine : Engine, IScanEvents
    {
        /// <summary>
        /// The image source this engine is bound to; a null value makes EnsureImageSource throw.
        /// </summary>
        internal ImageSource _imageSource;

        /// <summary>
        /// Plain accessor with no validation, so assigning null here puts the object into the
        /// disconnected state that EnsureImageSource rejects.
        /// </summary>
        internal ImageSource UnderlyingSource
        {
            get
            {
                return _imageSource;
            }
            set
            {
                _imageSource = value;
            }
        }

        /// <summary>
        /// Guard for members that need the image source; it throws InvalidOperationException rather
        /// than letting a null dereference happen later.
        /// </summary>
        private void EnsureImageSource()
        {
            if (_imageSource == null)
            {
                throw new InvalidOperationException(@"The object has been disconnected from the underlying image source.");
            }
        }

        /// <summary>
        /// Frees session resources in a fixed order: transform engine, native render helper,
        /// pending deferred action, event args, and finally the COM reference. Each field is set to
        /// null (and the COM flag cleared) once freed, so a second call finds nothing left and does
        /// no further work.
        /// </summary>
        private unsafe void Internal_Dispose()
        {
            if (_TransformEngine != null)
            {
                ((IDisposable)_TransformEngine).Dispose();
                _TransformEngine = null;
            }

            // The pointer is copied to a local before the null check; the field is cleared only
            // after the helper is destroyed and its memory is released.
            RenderHelper* sharedRenderer = m_pSharedRenderer;
            if (sharedRenderer != null)
            {
                // DestroyRenderHelper runs before Delete so the helper is torn down while its
                // memory is still valid.
                NativeModule.DestroyRenderHelper(sharedRenderer);
                NativeModule.Delete((void*)sharedRenderer, 12u);
                m_pSharedRenderer = null;
            }

            deferredAction = null;

            if (_ScanEventArgs != null)
            {
                ((IDisposable)_ScanEventArgs).Dispose();
                _ScanEventArgs = null;
            }

            // The flag makes Release happen at most once; clearing it keeps a repeated dispose
            // from releasing the COM reference again.
            if (requiresComRelease)
            {
                Release();
                requiresComRelease = false;
            }
            // Keeps this instance reachable until all native cleanup above has finished, so a
            // finalizer cannot run on it partway through.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The try/finally makes base.Dispose(true) run even when Internal_Dispose throws; the
        /// exception still propagates after the base call.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected unsafe override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Ensure supporting managed resources (which may be holding native references)
                // are released before corresponding native resources are released.
                //
                // ReSharper disable once ExceptionNotDocumented
                try
                {
                    Internal_Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Finalizer path: only the base class cleans up here, and none of this class's
                // managed fields are touched.
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Forwards to the session's event args; with no active session (null _ScanEventArgs) the
        /// call does nothing instead of throwing.
        /// </summary>
        internal void VisualizeReadLevels
        (
            [MarshalAs(UnmanagedType.U1)]    bool   displayReadLevels,
                                             IntPtr windowHandle
        )
        {
            _ScanEventArgs?.VisualizeReadLevels(displayReadLevels, windowHandle);
        }

        /// <summary>
        /// Backing field; code that writes it directly skips the null check in the UICulture
        /// setter.
        /// </summary>
        internal System.Globalization.CultureInfo _UICulture;

        /// <summary>
        /// The getter returns null until a culture is assigned; the setter rejects null with
        /// ArgumentNullException.
        /// </summary>
        public System.Globalization.CultureInfo UICulture
        {
            get
            {
                return _UICulture;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("uiCulture");
                }

                _UICulture = value;
            }
        }

        /// <summary>
        /// Set from elsewhere in the class; the public property exposes it read-only.
        /// </summary>
        internal Scanner _ActiveScanner;

        public Scanner ActiveScanner
        {
            get
            {
                return _ActiveScanner;
            }
        }

        /// <summary>
        /// A null, empty or whitespace string skips all printer checks and goes straight to the
        /// event args. A non-blank string needs _ActiveScanner to be set, and printer errors are
        /// reported before the call-context check.
        /// </summary>
        public void SetTransportPrinterString
        (
            string printString
        )
        {
            if (!string.IsNullOrWhiteSpace(printString))
            {
                // IsPresent is tri-state: null (unknown) passes, and only an explicit false
                // throws. For example, IsPresent = null with both disabled flags false reaches the
                // event args.
                if (_ActiveScanner.TransportPrinter.IsPresent.HasValue)
                {
                    if (_ActiveScanner.TransportPrinter.IsPresent == false)
                    {
                        throw new InvalidOperationException(@"There is NO printer.");
                    }
                }
                // The transport printer's own flag and the scanner's Printer flag are checked
                // separately; either one being set blocks the print string.
                if (_ActiveScanner.TransportPrinter._Disabled)
                {
                    throw new InvalidOperationException(@"The printer is disabled.");
                }
                if (_ActiveScanner.Printer.Disabled)
                {
                    throw new InvalidOperationException(@"The printer is disabled.");
                }
            }
            // Required even for a blank string: without session event args there is nowhere to
            // send the value.
            if (_ScanEventArgs == null)
            {
                throw new InvalidOperationException(@"Invalid call context.");
            }
            _ScanEventArgs.SetTransportPrinterString(printString);
            GC.KeepAlive(this);
        }

        private UserError _UserError;

        /// <summary>
        /// Here the call-context check comes before the stacker availability check. The
        /// select-stacker variants below check availability first, so when both conditions fail the
        /// exception reported differs.
        /// </summary>
        public void SendSheetToOutputStacker()
        {
            if (_ScanEventArgs == null)
            {
                throw new InvalidOperationException(@"Invalid call context.");
            }
            _ActiveScanner.EnsureOutputStackerAvailability();
            _ScanEventArgs.SendSheetToOutputStacker();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Stacker availability is checked first; a missing stacker is reported even when there is
        /// no session.
        /// </summary>
        public void SendSheetToPrimarySelectStacker()
        {
            _ActiveScanner.EnsurePrimarySelectStackerAvailability();
            if (_ScanEventArgs == null) { throw new InvalidOperationException(@"Invalid call context."); }
            _ScanEventArgs.SendSheetToPrimarySelectStacker();
            GC.KeepAlive(this);
        }

        public void SendSheetToSecondarySelectStacker()
        {
            _ActiveScanner.EnsureSecondarySelectStackerAvailability();
            if (_ScanEventArgs == null) { throw new InvalidOperationException(@"Invalid call context."); }
            _ScanEventArgs.SendSheetToSecondarySelectStacker();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Delegates to the three-argument overload, passing the same empty string for every
        /// argument.
        /// </summary>
        public void RaiseScanError()
        {
            var argument = @"";
            RaiseScanError(argument, argument, argument);
        }

        /// <summary>
        /// Needs session event args like the other sheet commands; the reject request is forwarded
        /// to them.
        /// </summary>
        public void RejectDocument()
        {
            if (_ScanEventArgs == null)
            {
                throw new InvalidOperationException(@"Invalid call context.");
            }
            _ScanEventArgs.RejectDocument();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Public events grouped by level: session, sheet, error-resolved and wait, document, then
        /// scan error. Each is raised by the matching raise_ method.
        /// </summary>
        public event SessionInitEventDelegate SessionInit;
        public event SessionEndingEventDelegate SessionEnding;
        public event SessionCompleteEventDelegate SessionComplete;

        public event SheetInitEventDelegate SheetInit;
        public event SheetAcquiredEventDelegate SheetAcquired;
        public event SheetIdentifiedEventDelegate SheetIdentified;
        public event SheetResolvedEventDelegate SheetResolved;
        public event SheetPrintAndStackEventDelegate SheetPrintAndStack;
        public event SheetStackedEventDelegate SheetStacked;
        public event SheetCompleteEventDelegate SheetComplete;
        public event SheetCanceledEventDelegate SheetCanceled;

        public event ScanErrorResolvedEventDelegate ScanErrorResolved;
        public event WaitEventDelegate Wait;

        public event DocInitEventDelegate DocInit;
        public event DocScoreEventDelegate DocScore;
        public event DocStackedEventDelegate DocStacked;
        public event DocCompleteEventDelegate DocComplete;
        public event DocCanceledEventDelegate DocCanceled;
        public event DocRejectedEventDelegate DocRejected;

        public event ScanErrorPreviewEventDelegate ScanErrorPreview;
        public event ScanErrorEventDelegate        ScanError;

        /// <summary>
        /// Each raise_ method copies the delegate to a local before testing it. A handler removed
        /// on another thread between the null check and the call therefore cannot cause a null
        /// invocation.
        /// </summary>
        protected void raise_SessionInit(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.SessionInitEventArgs e)
        {
            SessionInitEventDelegate _DelegateClone = SessionInit;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_SessionEnding(System.Object sender, SessionEndingEventArgs e)
        {
            SessionEndingEventDelegate _DelegateClone = SessionEnding;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_SessionComplete(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.SessionCompleteEventArgs e)
        {
            SessionCompleteEventDelegate _DelegateClone = SessionComplete;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_SheetInit(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.SheetInitEventArgs e)
        {
            SheetInitEventDelegate _DelegateClone = SheetInit;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_SheetAcquired(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.SheetAcquiredEventArgs e)
        {
            SheetAcquiredEventDelegate _DelegateClone = SheetAcquired;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_SheetIdentified(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.SheetIdentifiedEventArgs e)
        {
            SheetIdentifiedEventDelegate _DelegateClone = SheetIdentified;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_SheetResolved(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.SheetResolvedEventArgs e)
        {
            SheetResolvedEventDelegate _DelegateClone = SheetResolved;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_SheetPrintAndStack(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.SheetPrintAndStackEventArgs e)
        {
            SheetPrintAndStackEventDelegate _DelegateClone = SheetPrintAndStack;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_SheetStacked(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.SheetStackedEventArgs e)
        {
            SheetStackedEventDelegate _DelegateClone = SheetStacked;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_SheetComplete(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.SheetCompleteEventArgs e)
        {
            SheetCompleteEventDelegate _DelegateClone = SheetComplete;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_SheetCanceled(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.SheetCanceledEventArgs e)
        {
            SheetCanceledEventDelegate _DelegateClone = SheetCanceled;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_ScanErrorResolved(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.ScanErrorResolvedEventArgs e)
        {
            ScanErrorResolvedEventDelegate _DelegateClone = ScanErrorResolved;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_Wait(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.WaitEventArgs e)
        {
            WaitEventDelegate _DelegateClone = Wait;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_DocInit(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.DocInitEventArgs e)
        {
            DocInitEventDelegate _DelegateClone = DocInit;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_DocScore(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.DocScoreEventArgs e)
        {
            DocScoreEventDelegate _DelegateClone = DocScore;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_DocStacked(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.DocStackedEventArgs e)
        {
            DocStackedEventDelegate _DelegateClone = DocStacked;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_DocComplete(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.DocCompleteEventArgs e)
        {
            DocCompleteEventDelegate _DelegateClone = DocComplete;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_DocCanceled(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.DocCanceledEventArgs e)
        {
            DocCanceledEventDelegate _DelegateClone = DocCanceled;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_DocRejected(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.DocRejectedEventArgs e)
        {
            DocRejectedEventDelegate _DelegateClone = DocRejected;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        protected void raise_ScanErrorPreview(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.ScanErrorPreviewEventArgs e)
        {
            ScanErrorPreviewEventDelegate _DelegateClone = ScanErrorPreview;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }
        protected void raise_ScanError(System.Object sender, Renvivik.ScanTools.Prisma.Runtime.ScanErrorEventArgs e)
        {
            ScanErrorEventDelegate _DelegateClone = ScanError;
            if (_DelegateClone != null)
            {
                _DelegateClone(sender, e);
            }
        }

        /// <summary>
        /// AfterSheetEvent, AfterSheetInit, AfterSheetAcquired, AfterSheetStacked and
        /// AfterSessionInit only evaluate _ScanEventArgs.Sheet and discard it. They require
        /// _ScanEventArgs to be non-null.
        /// </summary>
        private void AfterSheetEvent(ScanEventArgs scanEventArgs)
        {
            var _ = _ScanEventArgs.Sheet;
        }

        private void AfterSheetInit(ScanEventArgs scanEventArgs)
        {
            var _ = _ScanEventArgs.Sheet;
        }

        private void AfterSheetAcquired(ScanEventArgs scanEventArgs)
        {
            var _ = _ScanEventArgs.Sheet;
        }

        private void AfterSheetStacked(ScanEventArgs scanEventArgs)
        {
            var _ = _ScanEventArgs.Sheet;
        }

        /// <summary>
        /// Completes the current sheet: it clears _Slk, marks it Completed and adds it to the
        /// session's sheets. Then it assigns null through the Sheet setter, which disposes the
        /// sheet because null differs from it. AddSheet must run before that assignment.
        /// </summary>
        private void AfterSheetComplete(ScanEventArgs scanEventArgs)
        {
            if (_ScanEventArgs.Sheet != null)
            {
                _ScanEventArgs.Sheet._Slk = null;
                _ScanEventArgs.Sheet._State = SheetState.Completed;
                _ScanEventArgs?.AddSheet();
                Sheet = null;
            }
        }

        /// <summary>
        /// Same steps as AfterSheetComplete, except that the state is Canceled, the sheet is not
        /// added, and Document is read instead. The sheet is still disposed through the Sheet
        /// setter.
        /// </summary>
        private void AfterSheetCanceled(ScanEventArgs scanEventArgs)
        {
            if (_ScanEventArgs.Sheet != null)
            {
                _ScanEventArgs.Sheet._Slk = null;
                _ScanEventArgs.Sheet._State = SheetState.Canceled;
                var _ = _ScanEventArgs?.Document;
                Sheet = null;
            }
        }

        private void AfterSessionInit(ScanEventArgs scanEventArgs)
        {
            var _ = _ScanEventArgs.Sheet;
        }

        /// <summary>
        /// Frees the render helper and event args exactly as Internal_Dispose does, and nulls each
        /// field. The later dispose inside AfterSessionCompleteHelper therefore skips them and
        /// mainly handles the transform engine and the COM reference.
        /// </summary>
        private unsafe void AfterSessionComplete(ScanEventArgs scanEventArgs)
        {
            RenderHelper* sharedRenderer = m_pSharedRenderer;
            if (sharedRenderer != null)
            {
                NativeModule.DestroyRenderHelper(sharedRenderer);
                NativeModule.Delete((void*)sharedRenderer, 12u);
                m_pSharedRenderer = null;
            }

            if (_ScanEventArgs != null)
            {
                ((IDisposable)_ScanEventArgs).Dispose();
                _ScanEventArgs = null;
            }

            // The transform engine may still hold the disposed event args; it is asked to let them
            // go, and it is skipped when absent.
            _TransformEngine?.ReleaseEventArgs();

            AfterSessionCompleteHelper();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// By default the engine is disposed as soon as its session completes. An override that
        /// does not call this base method keeps the engine usable afterwards.
        /// </summary>
        protected virtual void AfterSessionCompleteHelper()
        {
            ((IDisposable)this).Dispose();
        }

        /// <summary>
        /// The value returned by ConvertToCOMException is discarded here, whereas the event entry
        /// points throw it.
        /// </summary>
        protected virtual void HandleSessionCompleteException(Exception exception)
        {
            ConvertToCOMException("SessionComplete", exception);
        }

        /// <summary>
        /// During a session the context comes from the event args; otherwise it falls back to the
        /// engine's own _DocumentContext.
        /// </summary>
        internal override unsafe IDocumentContext* DocContext
        {
            get
            {
                if (_ScanEventArgs == null)
                {
                    return _DocumentContext;
                }
                return _ScanEventArgs.DocumentContext;
            }
        }

        /// <summary>
        /// The args parameter is not read; handlers get event args built from _ScanEventArgs.
        /// SetSynchronizationContext sits inside the try, so its failures are converted too, and
        /// the using block closes the scope even on throw.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _PreScore(System.Object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.DocScore))
            {
                try { SetSynchronizationContext(); raise_DocScore(this, new DocScoreEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("DocScore", exception); }
            }
        }

        /// <summary>
        /// Same pattern as _PreScore, raising ScanErrorResolved inside a scope tagged with that
        /// event id.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _ScanErrorResolved(System.Object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.ScanErrorResolved))
            {
                try { SetSynchronizationContext(); raise_ScanErrorResolved(this, new ScanErrorResolvedEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("ScanErrorResolved", exception); }
            }
        }

        /// <summary>
        /// Sheets are cleared and data access prepared before handlers run. These two calls sit
        /// outside the try, so their exceptions propagate unconverted (the scope is still closed).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _DocInit(System.Object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.DocInit))
            {
                _ScanEventArgs.ClearSheets();
                _ScanEventArgs.PrepareForDataAccess();
                try { SetSynchronizationContext(); raise_DocInit(this, new DocInitEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("DocInit", exception); }
            }
        }

        /// <summary>
        /// Unlike the other entry points, this one tests _ScanEventArgs first; with no session
        /// args, no scope is opened and no event is raised.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _SessionEnding(System.Object args)
        {
            if (_ScanEventArgs != null)
            {
                using (new ScanEventScope(_ScanEventArgs, ScanEventId.SessionEnding))
                {
                    try { SetSynchronizationContext(); raise_SessionEnding(this, new SessionEndingEventArgs(_ScanEventArgs)); }
                    catch (Exception exception) { throw ConvertToCOMException("SessionEnding", exception); }
                }
            }
        }

        /// <summary>
        /// Same scope, synchronization context and conversion pattern as the other document entry
        /// points.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _DocStacked(System.Object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.DocStacked))
            {
                try { SetSynchronizationContext(); raise_DocStacked(this, new DocStackedEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("DocStacked", exception); }
            }
        }

        /// <summary>
        /// Raises DocComplete; sheet bookkeeping is not done here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _DocComplete(System.Object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.DocComplete))
            {
                try { SetSynchronizationContext(); raise_DocComplete(this, new DocCompleteEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("DocComplete", exception); }
            }
        }

        /// <summary>
        /// Prepares data access before raising, like _DocInit, but keeps the sheet list.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _DocCanceled(System.Object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.DocCanceled))
            {
                _ScanEventArgs.PrepareForDataAccess();
                try { SetSynchronizationContext(); raise_DocCanceled(this, new DocCanceledEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("DocCanceled", exception); }
            }
        }

        /// <summary>
        /// Raises DocRejected with args built from the current session.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _DocRejected(System.Object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.DocRejected))
            {
                try { SetSynchronizationContext(); raise_DocRejected(this, new DocRejectedEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("DocRejected", exception); }
            }
        }

        /// <summary>
        /// The only place shown that creates _ScanEventArgs. An existing instance is kept, so
        /// repeated calls reuse the first one.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _ServerMessageBox(System.Object args)
        {
            if (_ScanEventArgs == null)
            {
                _ScanEventArgs = new ScanEventArgs(args);
            }
        }

        /// <summary>
        /// This and the next three entry points accept the call and do nothing; overrides may
        /// supply behaviour.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _ScannerSearch(System.Object args)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _ScannerFound(System.Object args)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _ScannerSearchComplete(System.Object args)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _PostSessionComplete(System.Object args)
        {
        }

        /// <summary>
        /// Session state shared by every entry point and command. It is null before
        /// _ServerMessageBox and after session completion or disposal, and commands throw "Invalid
        /// call context" while it is null.
        /// </summary>
        internal ScanEventArgs _ScanEventArgs;

        /// <summary>
        /// The getter and setter both dereference _ScanEventArgs, so they require an active
        /// session. Replacing the sheet with a different object disposes the old one, while
        /// reassigning the same instance keeps it alive. For example, Sheet = null with sheet A
        /// current disposes A and leaves null.
        /// </summary>
        internal Sheet Sheet
        {
            get
            {
                return _ScanEventArgs.Sheet;
            }
            set
            {
                if (_ScanEventArgs.Sheet != null)
                {
                    // The object casts force a reference comparison, so any overloaded equality on
                    // Sheet cannot affect which instance is disposed.
                    if ((object)_ScanEventArgs.Sheet != (object)value)
                    {
                        _ScanEventArgs.Sheet?.Dispose();
                    }
                }
                _ScanEventArgs.Sheet = value;
            }
        }

        /// <summary>
        /// Cleared during disposal.
        /// </summary>
        private Action<ScanEventArgs> deferredAction;

        /// <summary>
        /// Returns null once disposal has released the transform engine.
        /// </summary>
        public unsafe TransformEngine TransformEngine { get { return _TransformEngine; } }

        #region Create a ClipFileWriter object on the fly

        /// <summary>
        /// Returns a new writer bound to this engine on every call.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ClipFileWriter CreateClipFileWriter()
        {
            return new ClipFileWriter(this);
        }

        #endregion

        /// <summary>
        /// Freed by either Internal_Dispose or AfterSessionComplete; both null it afterwards, so it
        /// is destroyed at most once.
        /// </summary>
        internal unsafe RenderHelper* m_pSharedRenderer;

        /// <summary>
        /// Disposed and nulled by Internal_Dispose; AfterSessionComplete only asks it to release
        /// its event args.
        /// </summary>
        internal TransformEngine _TransformEngine;
    }
}
