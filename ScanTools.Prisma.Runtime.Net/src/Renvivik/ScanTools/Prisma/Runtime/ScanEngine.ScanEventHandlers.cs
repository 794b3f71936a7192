using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// The IScanEvents handlers the COM engine calls for a session, sheet and scan error, and the
    /// requests a handler makes back to it (cancel the document, end the session, raise a scan error).
    /// Each handler raises its .NET event inside a ScanEventScope; a handler's exception goes back to
    /// the COM engine through ConvertToCOMException.
    /// </summary>
    public partial class ScanEngine
    {
        private bool _ScanErrorWasResolved;

        private readonly ScanErrorFactory _ScanErrorFactory = new ScanErrorFactory();

        /// <summary>Runs the step that follows an event once its handlers have returned.</summary>
        private void RunDeferredAction(Action<ScanEventArgs> action)
        {
            deferredAction = action;
            Action<ScanEventArgs> pending = deferredAction;
            deferredAction = null;
            pending?.Invoke(_ScanEventArgs);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _SessionInit(object args)
        {
            _ScanEventArgs?.Dispose();
            _ScanEventArgs = new ScanEventArgs(args, this);
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.SessionInit))
            {
                try { SetSynchronizationContext(); raise_SessionInit(this, new SessionInitEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("SessionInit", exception); }
            }
            RunDeferredAction(AfterSessionInit);
        }

        /// <summary>A new sheet enters the transport; the previous one, if any, is disposed.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _SheetInit(object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.SheetInit))
            {
                Sheet = _ScanEventArgs.CreateSheet();
                try { SetSynchronizationContext(); raise_SheetInit(this, new SheetInitEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("SheetInit", exception); }
            }
            RunDeferredAction(AfterSheetInit);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _SheetAcquired(object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.SheetAcquired))
            {
                try { SetSynchronizationContext(); raise_SheetAcquired(this, new SheetAcquiredEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("SheetAcquired", exception); }
            }
            RunDeferredAction(AfterSheetAcquired);
        }

        /// <summary>The sheet is identified as a sheet of the application; it joins its document.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _SheetIdentified(object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.SheetIdentified))
            {
                _ScanEventArgs.IdentifySheet();
                try { SetSynchronizationContext(); raise_SheetIdentified(this, new SheetIdentifiedEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("SheetIdentified", exception); }
            }
            RunDeferredAction(AfterSheetEvent);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _SheetResolved(object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.SheetResolved))
            {
                try { SetSynchronizationContext(); raise_SheetResolved(this, new SheetResolvedEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("SheetResolved", exception); }
            }
            RunDeferredAction(AfterSheetEvent);
        }

        /// <summary>The handlers print on the sheet and choose its stacker; the choice goes back to the engine.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _SheetPrintAndStack(object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.SheetPrintAndStack))
            {
                try { SetSynchronizationContext(); raise_SheetPrintAndStack(this, new SheetPrintAndStackEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("SheetPrintAndStack", exception); }
            }
            RunDeferredAction(AfterSheetEvent);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _SheetStacked(object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.SheetStacked))
            {
                try { SetSynchronizationContext(); raise_SheetStacked(this, new SheetStackedEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("SheetStacked", exception); }
            }
            RunDeferredAction(AfterSheetStacked);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _SheetComplete(object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.SheetComplete))
            {
                try { SetSynchronizationContext(); raise_SheetComplete(this, new SheetCompleteEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("SheetComplete", exception); }
            }
            RunDeferredAction(AfterSheetComplete);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _SheetCancelled(object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.SheetCanceled))
            {
                try { SetSynchronizationContext(); raise_SheetCanceled(this, new SheetCanceledEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("SheetCanceled", exception); }
            }
            RunDeferredAction(AfterSheetCanceled);
        }

        /// <summary>The errors the engine reports are built once, for the preview and the error event.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _ScanErrorPreview(object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.ScanErrorPreview))
            {
                _ScanErrorWasResolved = false;
                _ScanEventArgs.ReadScanErrors(_ScanErrorFactory);
                try { SetSynchronizationContext(); raise_ScanErrorPreview(this, new ScanErrorPreviewEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("ScanErrorPreview", exception); }
            }
        }

        /// <summary>
        /// The handlers (the error dialog among them) resolve the error by running one of its actions;
        /// an error no handler resolves ends the session, with the errors as the session's message.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _ScanError(object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.ScanError))
            {
                if (_ScanEventArgs.ScanErrors.Count == 0)
                    _ScanEventArgs.ReadScanErrors(_ScanErrorFactory);
                _ScanErrorWasResolved = false;
                _ScanEventArgs.CreateScanErrorActions(this);
                try { SetSynchronizationContext(); raise_ScanError(this, new ScanErrorEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("ScanError", exception); }
                if (!_ScanErrorWasResolved)
                {
                    _ScanEventArgs.EndSession("ScanError", string.Join("\n", _ScanEventArgs.ScanErrors));
                    _ScanEventArgs.ResolveScanError(ScanEventArgs.EndSessionAction);
                }
                _ScanEventArgs.ScanErrors.Clear();
            }
        }

        /// <summary>Runs a scan error action: the choice goes back to the engine and the error counts as resolved.</summary>
        internal void ResolveScanError(string action)
        {
            _ScanErrorWasResolved = true;
            _ScanEventArgs.ResolveScanError(action);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool WasScanErrorResolved()
        {
            return _ScanErrorWasResolved;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _ScannerButtonPressed(object args)
        {
            try
            {
                SetSynchronizationContext();
                _ActiveScanner?.RaiseButtonPress(ScanEventArgs.PressedButton(args));
            }
            catch (Exception exception) { throw ConvertToCOMException("ScannerButtonPressed", exception); }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _Wait(object args)
        {
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.Wait))
            {
                try { SetSynchronizationContext(); raise_Wait(this, new WaitEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { throw ConvertToCOMException("Wait", exception); }
            }
        }

        /// <summary>
        /// A handler's exception here does not go back to the engine (the session is over): it is
        /// handed to HandleSessionCompleteException. The session's resources are released afterwards.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void _SessionComplete(object args)
        {
            if (_ScanEventArgs == null)
                _ScanEventArgs = new ScanEventArgs(args, this);
            using (new ScanEventScope(_ScanEventArgs, ScanEventId.SessionComplete))
            {
                try { SetSynchronizationContext(); raise_SessionComplete(this, new SessionCompleteEventArgs(_ScanEventArgs)); }
                catch (Exception exception) { HandleSessionCompleteException(exception); }
            }
            RunDeferredAction(AfterSessionComplete);
        }

        /// <summary>Cancels the document being scanned; its sheets go to the engine's cancel path.</summary>
        public void CancelDocument()
        {
            if (_ScanEventArgs == null)
                throw new InvalidOperationException(@"Invalid call context.");
            _ScanEventArgs.CancelDocument();
            GC.KeepAlive(this);
        }

        /// <summary>Ends the session once the current event returns; the message becomes the scan result's message.</summary>
        public void EndSessionMessage(string eventName, string message)
        {
            if (_ScanEventArgs == null)
                throw new InvalidOperationException(@"Invalid call context.");
            _ScanEventArgs.EndSession(eventName, message);
            GC.KeepAlive(this);
        }

        /// <summary>Raises a scan error for the current sheet: a UserError with the message and recovery text given.</summary>
        public void RaiseScanError(string eventName, string message, string recovery)
        {
            if (_ScanEventArgs == null)
                throw new InvalidOperationException(@"Invalid call context.");
            _ScanEventArgs.RaiseUserError(eventName, _ScanErrorFactory.MakeUserError(message, recovery));
            GC.KeepAlive(this);
        }
    }
}
