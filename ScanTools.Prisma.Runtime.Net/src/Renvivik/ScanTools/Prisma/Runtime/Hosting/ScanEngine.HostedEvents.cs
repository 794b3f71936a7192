/*
 * Handles the engine's scanner-search callbacks and session completion for a hosted ScanEngine,
 * and turns them into completed or faulted tasks. The search callbacks run in the order search,
 * found, complete. Each one wraps its event data in a new ScannerSearchEventArgs held in
 * _ScannerSearchEventArgs, raises the matching internal event inside a ScannerEventHelper scope,
 * turns any handler exception into a COM exception, and then disposes the args. A found scanner is
 * carried between calls in _ActiveScanner, and the complete callback settles tcsScanEngine from
 * it. Session completion fills _ScanResult and settles tcsScan. Both helpers are set to null once
 * signalled, which is what IsPendingAwait, IsScanPendingAwait and TakeSimpleLock test.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime.Hosting
{
    public sealed partial class ScanEngine : Renvivik.ScanTools.Prisma.Runtime.ScanEngine
    {
        /// <summary>
        /// Raises ScannerSearch with args built with createScanner true, then discards any scanner
        /// those args built. The search step therefore leaves _ActiveScanner null for ScannerFound
        /// to fill.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public sealed override void _ScannerSearch(object args)
        {
            // The asserts state the expected entry state: no args or scanner left from an earlier
            // round. Debug.Assert is compiled out of release builds, and there the lines below
            // dispose any leftovers instead, such as args left behind by an earlier call whose
            // handler threw.
            Debug.Assert(deferredAction == null);
            Debug.Assert(_ActiveScanner == null);
            Debug.Assert(_ScannerSearchEventArgs == null);

            _ActiveScanner?.Dispose();
            _ActiveScanner = null;
            _ScannerSearchEventArgs?.Dispose();
            _ScannerSearchEventArgs = null;
            _ScannerSearchEventArgs = new ScannerSearchEventArgs(args, true);

            try
            {
                // SetSynchronizationContext runs inside the helper scope before any handler, and
                // the handlers receive the same args instance that the field holds.
                using (new ScannerEventHelper(_ScannerSearchEventArgs, ScannerSearchEventId.ScannerSearch))
                {
                    SetSynchronizationContext();
                    var scannerSearchEventArgs = _ScannerSearchEventArgs;
                    ScannerSearch?.Invoke(this, scannerSearchEventArgs);
                }
            }
            catch (Exception e)
            {
                // A handler exception leaves here as a COM exception named after the event, and
                // the cleanup below is skipped.
                throw ConvertToCOMException("ScannerSearch", e);
            }

            // Assigning null through the setter disposes any scanner the args created, so nothing
            // from the search step survives.
            _ScannerSearchEventArgs.ActiveScanner = null;
            _ActiveScanner = null;

            _ScannerSearchEventArgs?.Dispose();
            _ScannerSearchEventArgs = null;
        }

        /// <summary>
        /// Raises ScannerFound and then takes over the args' ActiveScanner, which is either the
        /// scanner built from the event data or one a handler assigned.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public sealed override void _ScannerFound(object args)
        {
            Debug.Assert(deferredAction == null);
            Debug.Assert(_ActiveScanner == null);
            Debug.Assert(_ScannerSearchEventArgs == null);

            _ActiveScanner?.Dispose();
            _ActiveScanner = null;
            _ScannerSearchEventArgs?.Dispose();
            _ScannerSearchEventArgs = null;
            _ScannerSearchEventArgs = new ScannerSearchEventArgs(args, true);

            try
            {
                using (new ScannerEventHelper(_ScannerSearchEventArgs, ScannerSearchEventId.ScannerFound))
                {
                    SetSynchronizationContext();
                    var scannerSearchEventArgs = _ScannerSearchEventArgs;
                    ScannerFound?.Invoke(this, scannerSearchEventArgs);
                }
            }
            catch (Exception e)
            {
                throw ConvertToCOMException("ScannerFound", e);
            }

            // Disposing the args below does not dispose their scanner, so the reference kept here
            // stays usable through ScannerSearchComplete.
            _ActiveScanner = _ScannerSearchEventArgs.ActiveScanner;

            _ScannerSearchEventArgs?.Dispose();
            _ScannerSearchEventArgs = null;
        }

        /// <summary>
        /// Raises ScannerSearchComplete with the scanner kept from ScannerFound attached, then
        /// settles the engine task. Unlike the other two callbacks, it does not assert that
        /// _ActiveScanner is null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public sealed override void _ScannerSearchComplete(object args)
        {
            Debug.Assert(deferredAction == null);
            Debug.Assert(_ScannerSearchEventArgs == null);

            _ScannerSearchEventArgs?.Dispose();
            _ScannerSearchEventArgs = null;
            // createScanner is false, so these args build no scanner of their own, and the kept
            // scanner is attached instead.
            _ScannerSearchEventArgs = new ScannerSearchEventArgs(args, false);
            _ScannerSearchEventArgs.ActiveScanner = _ActiveScanner;

            try
            {
                using (new ScannerEventHelper(_ScannerSearchEventArgs, ScannerSearchEventId.ScannerSearchComplete))
                {
                    SetSynchronizationContext();
                    var scannerSearchEventArgs = _ScannerSearchEventArgs;
                    ScannerSearchComplete?.Invoke(this, scannerSearchEventArgs);
                }
            }
            catch (Exception e)
            {
                throw ConvertToCOMException("ScannerSearchComplete", e);
            }

            _ScannerSearchEventArgs?.Dispose();
            _ScannerSearchEventArgs = null;

            // Runs only after the handlers return and the args are disposed, so the engine task is
            // settled after the event is fully handled.
            SignalAsyncTaskForScanEngine();
        }

        private Action<ScannerSearchEventArgs> deferredAction;
        /// <summary>
        /// Args of the search callback in progress. The field is null between callbacks, and each
        /// callback asserts that on entry.
        /// </summary>
        private ScannerSearchEventArgs _ScannerSearchEventArgs = null;

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal event ScannerSearchEventDelegate ScannerSearch;

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal event ScannerSearchEventDelegate ScannerFound;

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal event ScannerSearchEventDelegate ScannerSearchComplete;

        /// <summary>
        /// Completes the engine task when ScannerFound left a scanner and faults it with an
        /// ApplicationException otherwise. Setting tcsScanEngine to null afterwards ends the
        /// pending state that IsPendingAwait and TakeSimpleLock check.
        /// </summary>
        private void SignalAsyncTaskForScanEngine()
        {
            if (_ActiveScanner != null)
            {
                tcsScanEngine.Signal();
            }
            else
            {
                tcsScanEngine.Signal(new ApplicationException("No scanner found."));
            }

            tcsScanEngine = null;
        }

        internal Task<ScanEngine> AsyncTaskForScanEngine()
        {
            return tcsScanEngine.AsyncTask();
        }

        /// <summary>
        /// U1 marshals the result as a one-byte boolean. It is true from the time tcsScanEngine is
        /// set until SignalAsyncTaskForScanEngine clears it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsPendingAwait()
        {
            return tcsScanEngine != null;
        }

        internal void WaitAsyncTaskForScanEngine()
        {
            tcsScanEngine.Block();
        }

        private TaskCompletionHelper<ScanEngine> tcsScanEngine;

        /// <summary>
        /// Lets the base handle the server message, then merges the resulting scan result into
        /// _ScanResult. The exception is always replaced. The message is appended on a new line,
        /// unless the kept message is null or whitespace, in which case it is replaced. For
        /// example, kept "A" and new "B" give "A", a newline, then "B", while kept "  " and new "B"
        /// give "B".
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public sealed override void _ServerMessageBox(object args)
        {
            // Recorded before the base call, so that args created by that call are disposed at the
            // end and args that already existed are left in place.
            var scanEventArgsWasNullPriorToInvocation = _ScanEventArgs == null;

            base._ServerMessageBox(args);

            var scanResult = _ScanEventArgs.GetScanResultForServerMessage();
            _ScanResult.scanException = scanResult.scanException;
            var cachedMessage = _ScanResult._Message;

            if (cachedMessage != null)
            {
                var message = cachedMessage;

                if (string.IsNullOrWhiteSpace(message))
                {
                    _ScanResult._Message = scanResult._Message;
                }
                else
                {
                    var secondMessage = scanResult._Message;
                    _ScanResult._Message = string.Format("{0}\n{1}", message, secondMessage);
                }
            }
            else
            {
                _ScanResult._Message = scanResult._Message;
            }

            if (scanEventArgsWasNullPriorToInvocation)
            {
                _ScanEventArgs?.Dispose();
                _ScanEventArgs = null;
            }
        }

        private InternalScanResult _ScanResult;

        /// <summary>
        /// Copies _userData into the result before settling the scan task, so the result already
        /// carries it when a blocked Scan call returns _ScanResult.
        /// </summary>
        protected sealed override void AfterSessionCompleteHelper()
        {
            var scanResult = _ScanResult;

            if (scanResult != null)
                scanResult._UserData = _userData;

            SignalAsyncTaskForScan();
        }

        /// <summary>
        /// Logs the exception and stores a RuntimeException naming its source, its message and the
        /// log file on _ScanResult. SignalAsyncTaskForScan later reads it there to fault the scan
        /// task.
        /// </summary>
        protected sealed override void HandleSessionCompleteException(Exception exception)
        {
            const string SessionEndedDueToExceptionMessageFormat =
                "Session ended per request or exception in user extension, solution or module '{0}'" +
                "\n\n\t{1}" +
                "\n\n\tStack Trace written to {2}";

            String message;

            var logFile = LogException(exception);

            message = string.Format(
                SessionEndedDueToExceptionMessageFormat,
                exception.Source,
                exception.Message,
                logFile);

            _ScanResult.scanException = new RuntimeException(string.Format("{0}", message));
        }

        private TaskCompletionHelper<ScanResult> tcsScan;

        /// <summary>
        /// Faults the scan task with the stored exception if one was recorded and completes it
        /// otherwise. Setting tcsScan to null lets IsScanPendingAwait return false and
        /// TakeSimpleLock accept a new request.
        /// </summary>
        private void SignalAsyncTaskForScan()
        {
            var exception = _ScanResult.scanException;

            if (exception != null)
            {
                tcsScan.Signal(exception);
            }
            else
            {
                tcsScan.Signal();
            }

            tcsScan = null;
        }

        internal Task<ScanResult> AsyncTaskForScan()
        {
            return tcsScan.AsyncTask();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal bool IsScanPendingAwait()
        {
            return tcsScan != null;
        }

        internal void WaitAsyncTaskForScan()
        {
            tcsScan.Block();
        }

        private void SignalScan2()
        {
            tcsScan = null;
            FlushMessageQueue();
            Debug.WriteLine("SignalScanAsync - exit");
        }

        /// <summary>
        /// When disposing, FinalizeInternal runs first and base.Dispose(true) runs in finally. Base
        /// cleanup therefore happens even when FinalizeInternal throws for a pending operation, and
        /// that exception then propagates to the caller.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    FinalizeInternal();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}

#pragma warning restore 1591
