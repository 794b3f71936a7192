/*
 * Runs a background pipeline that takes clips with a target file and render options, renders them
 * and saves them, reporting progress for each clip and settling the task handed back by SaveAsync.
 * Without a scan engine, SaveAsync feeds RenderQueue directly (or WriteQueue for synthesized
 * clips); RenderTask renders and forwards to WriteQueue, and WriterTask saves. With a scan engine,
 * its document and sheet events drive a staging path: clips arriving while a sheet is open go
 * through the bounded Inbound queue to CacheTask, which appends them to a per-document temporary
 * cache file. DocComplete then hands the document's items to ReaderTask, which reads each clip
 * back and feeds RenderQueue. The shared succeeded flag turns every later clip into a skipped
 * failure once any stage fails, and Close, reached from Dispose or SessionComplete, shuts the
 * queues down front to back, waits for each stage in turn and deletes the cache files.
 */
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// Encapsulates a task that asynchronously processes cached clips into on one or more targets.
    /// The caller may specify <see cref="Action{T}"/> delegates that serve logging, error and progress reporting.
    /// By default, all diagnostic output is directed to <see cref="Console.Out"/>. 
    /// 
    /// Note that this class processes clips in the order supplied.
    /// Different targets are expected to use distinct instances of this class.
    /// 
    /// Call Dispose() when you are done with the instance to release resources gracefully.
    /// </summary>
    public class ClipExportService : IDisposable
    {
        #region Public Value Fields
        /// <summary>
        /// Indicates whether clips are only cached and reported without being written to their targets.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool SuppressOutput { get; set; }
        /// <summary>
        /// Indicates whether info messages are suppressed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool SuppressInfoMessages { get; set; } = true;
        /// <summary>
        /// Receives info messages. When not set, info messages are written to the console.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Action<string> LogMethod { get; set; }

        /// <summary>
        /// Receives error messages. When not set, error messages are written to the console.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Action<string> ErrorMethod { get; set; }

        /// <summary>
        /// Receives progress messages when no progress handler was supplied.
        /// When neither is set, progress messages are written to the console.
        /// </summary>
        public Action<string> ProgressMethod { get; set; }
        #endregion

        #region Private Fields
        /// <summary>
        /// Serial number of the last clip accepted by Add; included in every progress report.
        /// </summary>
        private int InboundSerialNumber;
        /// <summary>
        /// Serial number of the last clip saved by WriterTask or by the quick-save path in Export;
        /// paired with InboundSerialNumber it shows how far output lags intake.
        /// </summary>
        private int ExportedSerialNumber;
        // Stores a simple name to be displayed in output messages.
        private string ClassName;
        /// <summary>
        /// When set, takes precedence over ProgressMethod and the console in ReportProgress, and
        /// receives a ClipExportProgress carrying both serial numbers and the item.
        /// </summary>
        private IProgress<ClipExportProgress> Progress;
        /// <summary>
        /// Null selects direct mode: no caching and no reader task, and Add goes straight to the
        /// render or write queue.
        /// </summary>
        private Renvivik.ScanTools.Prisma.Runtime.ScanEngine ScanEngine;
        /// <summary>
        /// Bounded to QueueSizeHint and recreated for each sheet by Add; CacheTask consumes it, and
        /// CompleteAndWaitCache closes it for adding.
        /// </summary>
        private BlockingCollection<ClipExportItem> Inbound;
        /// <summary>
        /// Passed to Task.Wait, where -1 means wait indefinitely; the constructor replaces each of
        /// these timeouts with 3,600,000 ms, which is one hour.
        /// </summary>
        private int CacheTaskTimeout = -1;
        /// <summary>
        /// Capacity of each new Inbound queue, taken from clipCapacity (default 4), so a fifth
        /// waiting clip blocks Add until CacheTask takes one.
        /// </summary>
        private int QueueSizeHint;
        /// <summary>
        /// Items cached for the open sheet; null outside a sheet, and Cache cancels items that
        /// arrive while it is null.
        /// </summary>
        private List<ClipExportItem> CurrentSheet;
        /// <summary>
        /// Items of all completed sheets of the open document; handed whole to ReadQueue at
        /// DocComplete and then replaced by null.
        /// </summary>
        private List<ClipExportItem> CurrentDocument;
        /// <summary>
        /// Temporary cache file of the open document; stamped onto each cached item so Export can
        /// find the matching reader in CacheReader.
        /// </summary>
        private string CacheFile;
        private ClipFileWriter cacheWriter;
        private Task CacheTask;
        /// <summary>
        /// Maps each cache file path to its reader, one per document; entries stay until Close
        /// closes the readers and deletes the files named by the keys.
        /// </summary>
        private Dictionary<string, ClipFileReader> CacheReader = new Dictionary<string, ClipFileReader>();
        /// <summary>
        /// Unbounded queue of whole documents waiting for ReaderTask; closing it for adding is how
        /// Close ends the reader.
        /// </summary>
        private BlockingCollection<List<ClipExportItem>> ReadQueue = new BlockingCollection<List<ClipExportItem>>();
        private Task ReaderTask;
        private int ReaderTaskTimeout = -1;
        /// <summary>
        /// Bounded to 32 items, so Add in direct mode and Export in engine mode block while
        /// rendering lags behind.
        /// </summary>
        private BlockingCollection<ClipExportItem> RenderQueue = new BlockingCollection<ClipExportItem>(32);
        private Task RenderTask;
        private int RenderTaskTimeout = -1;
        /// <summary>
        /// Also bounded to 32; RenderTask blocks here when writing lags, which in turn backs up
        /// RenderQueue.
        /// </summary>
        private BlockingCollection<ClipExportItem> WriteQueue = new BlockingCollection<ClipExportItem>(32);
        private Task WriterTask;
        private int WriterTaskTimeout = -1;
        private bool disposedValue;
        /// <summary>
        /// Cancelled by Close; it interrupts CacheTask's blocking Take, and its cancelled state is
        /// what makes a second Close return at once.
        /// </summary>
        private System.Threading.CancellationTokenSource cts = new System.Threading.CancellationTokenSource();
        /// <summary>
        /// Shared by all stages and set true only in the constructor, so once any stage sets it
        /// false every later clip fails as skipped and Add throws.
        /// </summary>
        private bool succeeded;
        #endregion

        #region Internal
        /// <summary>
        /// This emthos is private.
        /// Prepare messages and dispatch to output.
        /// </summary>
        /// <param name="message"></param>
        private void Log(string message)
        {
            try
            {
                // Info output is off by default because SuppressInfoMessages starts out true.
                if (!SuppressInfoMessages)
                {
                    if (LogMethod != null)
                    {
                        LogMethod(message);
                    }
                    else
                    {
                        Console.WriteLine(message);
                    }
                }
            }
            catch (Exception e)
            {
                // Falls back to the console so the original message is not lost when the caller's
                // handler throws.
                Console.WriteLine("Exception while logging: " + e.Message);
                Console.WriteLine("Original message: " + message);
            }
        }

        /// <summary>
        /// This emthos is private.
        /// Prepare error messages and dispatch to output.
        /// </summary>
        /// <param name="message"></param>
        private void Error(string message)
        {
            try
            {
                // Unlike Log, errors are emitted regardless of SuppressInfoMessages; Close and the
                // background tasks send their status lines through here, so those appear even with
                // info messages off.
                if (ErrorMethod != null)
                {
                    ErrorMethod(message);
                }
                else
                {
                    Console.WriteLine(message);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception reporting error: " + e.Message);
                Console.WriteLine("Original error: " + message);
            }
        }
        /// <summary>
        /// This method is private.
        /// Used to provide a message delivery facility to the caller.
        /// Catch exceptions to avoid wreaking our thread when our caller wrecks
        /// their thread.
        /// </summary>
        /// <param name="clip"></param>
        private void ReportProgress(ClipExportItem clip)
        {
            // Built before the try so the catch can still print it if the handler throws.
            string message = string.Format("{0}; Last S/N: Inbound {1} Exported {2}",
                clip.MakeMessage(), InboundSerialNumber, ExportedSerialNumber);
            try
            {
                // Priority is the IProgress from the constructor, then ProgressMethod, then the
                // console; only one of them receives each report.
                if (Progress != null)
                {
                    Progress.Report(new ClipExportProgress()
                    {
                        LastInboundSerialNumber = InboundSerialNumber,
                        LastExportedSerialNumber = ExportedSerialNumber,
                        Message = message,
                        ClipExportItem = clip
                    });
                }
                else if (ProgressMethod != null)
                {
                    ProgressMethod(message);
                }
                else
                {
                    Console.WriteLine(message);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception reporting progress: " + e.Message);
                Console.WriteLine("Original error: " + message);
            }
        }
        /// <summary>
        /// Ends the current sheet's CacheTask: closes Inbound so the task drains what is queued and
        /// exits, then waits up to CacheTaskTimeout. It does nothing when no cache task exists or
        /// it has already finished. The finally clears CacheTask even after a timeout or error, so
        /// the next Add inside an open sheet starts a new Inbound and CacheTask.
        /// </summary>
        private void CompleteAndWaitCache(string callerName)
        {
            if (CacheTask != null && !CacheTask.IsCompleted)
            {
                try
                {
                    Log($"{callerName} calling CompleteAdding");
                    Inbound.CompleteAdding();
                    // Wait returns false on timeout instead of throwing; the task may keep
                    // running, but the finally below stops tracking it.
                    if (!CacheTask.Wait(CacheTaskTimeout))
                    {
                        Error($"CacheTask timed out after {CacheTaskTimeout}ms.");
                    }
                }
                catch (Exception ex)
                {
                    Error($"{callerName} calling CompleteAdding: {ex.Message}");
                }
                finally
                {
                    CacheTask = null;
                }
            }
        }
        private void CloseCacheWriter()
        {
            // A second call finds the field null and does nothing, so DocCanceled, DocRejected and
            // DocComplete can each call it.
            if (cacheWriter != null)
            {
                cacheWriter.Close();
                cacheWriter = null;
            }
        }

        /// <summary>
        /// Reads each clip of the document back from its cache file and places it
        /// on the RenderQueue.
        /// </summary>
        private bool Export(List<ClipExportItem> doc)
        {
            bool noEarlierErrors = true;
            // Items are handled in list order, the order they were cached across the document's
            // sheets; a failure in one item does not stop the loop, it makes the rest fail as
            // skipped.
            foreach (ClipExportItem clipref in doc)
            {
                try
                {
                    // Checked before reading so that, after any failure, the remaining items fail
                    // without touching the cache file.
                    if (!succeeded)
                    {
                        throw new Exception("skipped due to earlier error.");
                    }
                    // With output suppressed, DocInit registered no reader for the file, so the
                    // item is completed here without reading the clip back.
                    if (SuppressOutput)
                    {
                        clipref.TrySetResult();
                        ReportProgress(clipref);
                        continue;
                    }
                    // Looks the reader up by the item's cache file and loads the clip by serial
                    // number and id; a file with no registered reader makes the dictionary throw
                    // KeyNotFoundException, which the catch records as a failure of this item.
                    clipref.Clip = CacheReader[clipref.CacheFile].GetClip(clipref.SerialNumber, clipref.Id);
                    if (clipref.Clip == null)
                    {
                        succeeded = false;
                        throw new Exception($"Export {clipref.TargetFile}: Clip not found: {clipref.SerialNumber}, {clipref.Id} in cache file {clipref.CacheFile}");
                    }
                    // Another stage may have failed while the clip was loading; the loaded clip is
                    // freed before failing so it is not held.
                    if (!succeeded)
                    {
                        clipref.Free(true);
                        throw new Exception("skipped due to earlier error.");
                    }
                    if (noEarlierErrors)
                    {
                        // Once Close or the reader's finally has completed RenderQueue, Add would
                        // throw, so the item fails here with a message naming the queue.
                        if (RenderQueue.IsAddingCompleted)
                        {
                            throw new Exception($"{ClassName} Export: {clipref.SerialNumber}. RenderQueue is closed for addition.");
                        }
                        Log($"Add clip to Render queue. Call may block.");
                        // Blocks while RenderQueue holds 32 items, pacing reading to rendering.
                        RenderQueue.Add(clipref);
                        clipref.State = ClipExportState.Ready;
                        ReportProgress(clipref);
                        Log($"Clip added to Render queue");
                    }
                    else
                    {
                        clipref.SaveQuick(ref succeeded);
                        ExportedSerialNumber = clipref.SerialNumber;
                        ReportProgress(clipref);
                    }
                }
                catch (Exception ex)
                {
                    // Failing one item sets succeeded false, so each later item of this and later
                    // documents is skipped by the check at the top of the loop.
                    succeeded = false;
                    string message = $"Export: {ex.Message} {clipref.SerialNumber}, {clipref.Id}";
                    clipref.TrySetException(message);
                    ReportProgress(clipref);
                }
            }

            return succeeded;
        }
        /// <summary>
        /// Closes the queue and waits for the background task to complete.
        /// Background task MUST recognize the queue closed and end.
        /// </summary>
        private void Close()
        {
            // Close can be initiated externally by the SessionComplete event. When we cancel the cts,
            // the underlyting clip will iimediately close. The reader thread must not access the clip after this
            // event.
            if (cts == null || cts.IsCancellationRequested)
            {
                // A null or already cancelled source means Close has already run; SessionComplete
                // followed by Dispose reaches here twice.
                return;
            }
            // Cancelling first makes CacheTask's Take return at once instead of waiting for more
            // inbound clips.
            cts.Cancel();
            if (ScanEngine != null)
            {
                // Order matters: the cache stage is finished first, then ReadQueue closes, and the
                // reader's finally completes RenderQueue only after its last Export, so each queue
                // closes after its producer is done.
                CompleteAndWaitCache(nameof(Close));
                ReadQueue.CompleteAdding();
                Error($"{ClassName}.Close: Waiting for Reader.");
                if (!ReaderTask.Wait(ReaderTaskTimeout))
                {
                    Error($"ReaderTask timed out after {ReaderTaskTimeout}ms.");
                }
            }
            else
            {
                // Without a scan engine there is no reader task to complete RenderQueue, so Close
                // does it directly.
                RenderQueue.CompleteAdding();
            }
            Error($"{ClassName}.Close: Waiting for Render.");
            // RenderTask completes WriteQueue when it ends, which lets WriterTask finish before
            // the next wait.
            if (!RenderTask.Wait(RenderTaskTimeout))
            {
                Error($"RenderTask timed out after {RenderTaskTimeout}ms.");
            }
            Error($"{ClassName}.Close: Waiting for Writer.");
            if (!WriterTask.Wait(WriterTaskTimeout))
            {
                Error($"WriterTask timed out after {WriterTaskTimeout}ms.");
            }
            if (ScanEngine != null)
            {
                // Readers exist only when output was not suppressed, matching the condition in
                // DocInit.
                if (!SuppressOutput)
                {
                    foreach (ClipFileReader reader in CacheReader.Values)
                    {
                        reader.Close();
                    }
                }

                // Deletion errors are reported per file, so one file that cannot be deleted does
                // not stop the rest.
                foreach (var cache in CacheReader.Keys)
                {
                    if (!string.IsNullOrWhiteSpace(cache))
                    {
                        try
                        {
                            if (File.Exists(cache))
                            {
                                File.Delete(cache);
                            }
                        }
                        catch (Exception ex)
                        {
                            Error($"Deleting cache file: {ex.Message}");
                        }
                    }
                }
                CacheReader.Clear();
            }
            Error($"{ClassName}.Close: Exiting.");
        }
        private bool Cache(ClipExportItem clipRef)
        {
            // The using captures the clip reference on entry, so the clip is disposed at the end
            // even though the finally sets the property to null; after caching, only the copy in
            // the cache file remains.
            using (clipRef.Clip)
            {
                try
                {
                    if (clipRef.Clip == null)
                    {
                        throw new InvalidOperationException($"There is no underlying Clip to cache. ClipRef state is {clipRef.State}");
                    }

                    // A sheet that was canceled or never opened leaves CurrentSheet null, and the
                    // clip is canceled rather than cached.
                    if (CurrentSheet != null)
                    {
                        Log($"Caching: {clipRef.SerialNumber}, {clipRef.Id}");
                        if (!cacheWriter.IsOpen())
                        {
                            throw new InvalidOperationException("The internal clip file writer is in a closed state.");
                        }
                        // AppendClip returning false counts as a failure of this clip and, through
                        // the catch, of the whole service.
                        if (!cacheWriter.AppendClip(clipRef.Clip))
                        {
                            throw new Exception($"Caching: {clipRef.SerialNumber}, {clipRef.Id}. Operation failed.");
                        }

                        // Re-checked after the append because SheetCanceled can clear CurrentSheet
                        // from the engine's side while the write is in progress; the item is then
                        // canceled instead of kept.
                        if (CurrentSheet != null)
                        {
                            clipRef.CacheFile = CacheFile;
                            CurrentSheet.Add(clipRef);
                            clipRef.State = ClipExportState.Cached;
                            ReportProgress(clipRef);

                        }
                        else
                        {
                            clipRef.TrySetCanceled();
                            ReportProgress(clipRef);

                        }
                    }
                    else
                    {
                        clipRef.TrySetCanceled();
                        ReportProgress(clipRef);
                    }
                    return true;
                }
                catch (Exception e)
                {
                    // Returning false also stops CacheTask's loops through succeeded &=
                    // Cache(...).
                    succeeded = false;
                    clipRef.TrySetException(e.Message);
                    ReportProgress(clipRef);
                    return false;
                }
                finally
                {
                    clipRef.Clip = null;
                }
            }
        }
        /// <summary>
        /// Shared loop of RenderTask and WriterTask: takes items until the queue is completed and
        /// empty, fails each as skipped once succeeded is false, otherwise runs the stage action,
        /// and reports progress for every item. Take throws InvalidOperationException when the
        /// queue is completed while it waits, which ends the loop. It then settles any cache task
        /// and passes items still in the queue through the same handling. Exceptions are reported
        /// rather than rethrown, so the caller's follow-up, such as completing WriteQueue, still
        /// runs.
        /// </summary>
        private void PerformTask<T>(string taskName, BlockingCollection<T> clips, Action<T> action) where T : ClipExportItem
        {
            try
            {
                while (!clips.IsCompleted)
                {
                    try
                    {
                        T clip = clips.Take();
                        if (!succeeded)
                        {
                            clip.TrySetException($"{taskName}: skipped due to earlier error.");
                        }
                        else
                        {
                            action(clip);
                        }
                        ReportProgress(clip);
                    }
                    catch (OperationCanceledException)
                    {
                        // Ignore this exception and allow us to exit gracefully after the pipeline
                        // has been drained.
                        break;
                    }
                    catch (InvalidOperationException)
                    {
                        // Ignore this exception and allow us to exit gracefully after the pipeline
                        // has been drained.
                        break;
                    }
                }
                CompleteAndWaitCache(taskName);

                // Enumerating a BlockingCollection with foreach reads a snapshot of its items
                // without removing them.
                foreach (T clip in clips)
                {
                    if (!succeeded)
                    {
                        clip.TrySetException($"{taskName}: skipped due to earlier error.");
                    }
                    else
                    {
                        action(clip);
                    }
                    ReportProgress(clip);
                }
            }
            catch (Exception ex)
            {
                Error($"{taskName}: {ex.Message}");
            }
            finally
            {
                Error($"{taskName} done.");
            }
        }
        #endregion

        #region Public
        /// <summary>
        /// Starts the background tasks that cache, render and write clips. When a scan engine is
        /// supplied, clips are cached per document and exported once the document is complete.
        /// </summary>
        public ClipExportService(
            Renvivik.ScanTools.Prisma.Runtime.ScanEngine scanEngine,
            IProgress<ClipExportProgress> progress,
            int clipCapacity = 4
            )
        {
            // Set the Large Address Aware flag so that we may request more than 2GiB of memory at a time.
            OSUtilities.SetIsLargeAware();

            ClassName = GetType().Name;
            ScanEngine = scanEngine;
            QueueSizeHint = clipCapacity;
            Progress = progress;
            succeeded = true;
            // One hour (3,600,000 ms) for each wait during Close, in place of the indefinite -1
            // default.
            CacheTaskTimeout = 3600000;
            ReaderTaskTimeout = 3600000;
            RenderTaskTimeout = 3600000;
            WriterTaskTimeout = 3600000;
            // The engine's events drive the caching path: a document holds sheets, and each
            // handler is guarded by a null check so a repeated or unmatched event does nothing.
            if (scanEngine != null)
            {
                scanEngine.SessionInit += (_, e) =>
                {
                };
                scanEngine.DocInit += (_, e) =>
                {
                    if (CurrentDocument == null)
                    {
                        ScannedDocument doc = e.Document;
                        Log($"{ClassName} DocInit: {doc.SerialNumber}");
                        CurrentDocument = new List<ClipExportItem>();
                        // Each document gets its own temporary cache file; its path becomes the
                        // key for the reader and for the items cached into it.
                        CacheFile = Path.ChangeExtension(Path.GetTempFileName(), ".cache.sidif");
                        cacheWriter = ScanEngine.CreateClipFileWriter();
                        cacheWriter.Open(CacheFile, ClippingLightSource.LampA);
                        if (!SuppressOutput)
                        {
                            // The reader is opened at document start so Export can later find it
                            // by file path; with output suppressed none is registered.
                            ClipFileReader reader = new ClipFileReader();
                            reader.Open(e.Application, CacheFile);
                            CacheReader[CacheFile] = reader;
                        }
                    }
                };
                scanEngine.DocCanceled += (_, e) =>
                {
                    if (CurrentDocument != null)
                    {
                        ScannedDocument doc = e.Document;
                        Log($"{ClassName} DocCanceled: {doc.SerialNumber} - rollback {CurrentDocument.Count} clips");
                        // Rolls back the items already moved into the document, which holds only
                        // completed sheets.
                        foreach (ClipExportItem clip in CurrentDocument)
                        {
                            clip.TrySetCanceled();
                            ReportProgress(clip);
                        }
                        // The cache file and its reader stay in CacheReader until Close deletes
                        // them.
                        CloseCacheWriter();
                        CurrentDocument = null;
                    }
                };
                scanEngine.DocRejected += (_, e) =>
                {
                    if (CurrentDocument != null)
                    {
                        ScannedDocument doc = e.Document;
                        Log($"{ClassName} DocRejected: {doc.SerialNumber} - rollback {CurrentDocument.Count} clips");
                        foreach (ClipExportItem clip in CurrentDocument)
                        {
                            clip.TrySetCanceled();
                            ReportProgress(clip);
                        }
                        CloseCacheWriter();
                        CurrentDocument = null;
                    }
                };
                scanEngine.SheetInit += (_, e) =>
                {
                    // Created once per sheet; while it is non-null, Add routes clips through
                    // Inbound and CacheTask.
                    if (CurrentSheet == null)
                    {
                        Log($"{ClassName} SheetInit");
                        CurrentSheet = new List<ClipExportItem>();
                    }
                };
                scanEngine.SheetCanceled += (_, e) =>
                {
                    if (CurrentSheet != null)
                    {
                        Sheet sheet = e.Sheet;
                        ScannedDocument doc = sheet.Document;
                        Log($"{ClassName} SheetCanceled: {doc.SerialNumber}-{sheet.SheetNumber}");
                        foreach (ClipExportItem clip in CurrentSheet)
                        {
                            clip.TrySetCanceled();
                            ReportProgress(clip);
                        }
                        // Cleared before waiting so any clips CacheTask still takes from Inbound
                        // find no sheet and are canceled instead of cached.
                        CurrentSheet = null;
                        CompleteAndWaitCache("AsyncClipCache: SheetCanceled");
                    }
                };
                scanEngine.SheetStacked += (_, e) =>
                {
                    if (CurrentSheet != null)
                    {
                        Sheet sheet = e.Sheet;
                        ScannedDocument doc = sheet.Document;
                        Log($"{ClassName} SheetStacked: {doc.SerialNumber}-{sheet.SheetNumber}");
                        // Waits until every clip queued for this sheet is cached and clears
                        // CacheTask, so the next sheet's clips start a fresh Inbound and
                        // CacheTask.
                        CompleteAndWaitCache($"{ClassName} SheetStacked");
                    }
                };
                scanEngine.SheetComplete += (_, e) =>
                {
                    if (CurrentSheet != null)
                    {
                        Sheet sheet = e.Sheet;
                        ScannedDocument doc = sheet.Document;
                        Log($"{ClassName} SheetComplete: {doc.SerialNumber}-{sheet.SheetNumber}");
                        // Moves the sheet's cached items into the document list, keeping sheet
                        // order.
                        CurrentDocument.AddRange(CurrentSheet);
                        CurrentSheet = null;
                    }
                };
                scanEngine.DocComplete += (_, e) =>
                {
                    if (CurrentDocument != null)
                    {
                        ScannedDocument doc = e.Document;
                        Log($"{ClassName} DocComplete: {doc.SerialNumber}");
                        // After Close has completed ReadQueue, the document cannot be exported, so
                        // each of its items fails.
                        if (ReadQueue.IsAddingCompleted)
                        {
                            Error($"{ClassName} DocComplete: {doc.SerialNumber}. ReadQueue is closed for addition.");
                            foreach (ClipExportItem clip in CurrentDocument)
                            {
                                clip.TrySetException($"{ClassName} DocComplete: {doc.SerialNumber}. ReadQueue is closed for addition.");
                                ReportProgress(clip);
                            }
                        }
                        else
                        {
                            // The list itself is handed over; setting CurrentDocument to null
                            // below keeps later events from changing it while ReaderTask exports
                            // it.
                            ReadQueue.Add(CurrentDocument);
                        }
                        CloseCacheWriter();
                        CurrentDocument = null;
                    }
                };
                scanEngine.SessionComplete += (_, e) =>
                {
                    Error($"{ClassName}: SessionComplete");
                    // When Close runs here first, a later Dispose returns early because the token
                    // source is already cancelled.
                    Close();
                    // CompleteAndWaitCache clears CacheTask only when it was still running, so a
                    // non-null CacheTask here is one that had already finished before Close
                    // reached it, for instance after a failed Cache or after cancellation ended
                    // its Take, and the session counts as failed.
                    if (CacheTask != null)
                    {
                        Error($"{ClassName}: SessionComplete: Cache Task is still active");
                        succeeded = false;
                    }
                };
                // ReaderTask exists only with a scan engine; it exports one document at a time
                // from ReadQueue until Close completes that queue.
                ReaderTask = Task.Run(() =>
                {
                    try
                    {
                        while (!ReadQueue.IsCompleted)
                        {
                            try
                            {
                                List<ClipExportItem> doc = ReadQueue.Take();
                                Export(doc);
                            }
                            catch (OperationCanceledException)
                            {
                                // Ignore this exception and allow us to exit gracefully after the pipeline
                                // has been drained.
                                break;
                            }
                            catch (InvalidOperationException)
                            {
                                // Ignore this exception and allow us to exit gracefully after the pipeline
                                // has been drained.
                                break;
                            }
                        }

                        // Settles any cache task before exporting documents still in the queue.
                        CompleteAndWaitCache("ReadTask");
                        foreach (var doc in ReadQueue)
                        {
                            Export(doc);
                        }
                    }
                    catch (Exception ex)
                    {
                        Error(ex.Message);
                    }
                    finally
                    {
                        Error("ReaderTask:Signal Render task");
                        // Completing RenderQueue in the finally lets RenderTask end however the
                        // reader exits; Close relies on this in engine mode.
                        RenderQueue.CompleteAdding();
                        Error("ReaderTask done.");
                    }
                }
                );

            }
            // RenderTask and WriterTask start in both modes.
            RenderTask = Task.Run(() =>
            {
                PerformTask(nameof(RenderTask), RenderQueue, clip =>
                {
                    // Render reports through its return value and may clear succeeded; only a
                    // rendered clip moves on to WriteQueue.
                    if (clip.Render(ref succeeded))
                    {
                        if (WriteQueue.IsAddingCompleted)
                        {
                            succeeded = false;
                            clip.TrySetException($"{nameof(RenderTask)}: skipped: WriteQueue is closed for addition.");
                            return;
                        }
                        WriteQueue.Add(clip);
                    }
                }
                );
                Error("Render: Signal Writer");
                // Runs after PerformTask returns, so WriterTask ends once the last rendered clip
                // is queued.
                WriteQueue.CompleteAdding();
                Error("Render done.");
            }
            );

            WriterTask = Task.Run(() =>
            {
                PerformTask(nameof(WriterTask), WriteQueue, clip =>
                {
                    // ExportedSerialNumber moves forward only for clips that Save reports as
                    // written.
                    if (clip.Save(ref succeeded))
                    {
                        ExportedSerialNumber = clip.SerialNumber;
                    }
                }
                );
            }
            );
        }

        /// <summary>
        /// Save the clip to the corresponding Target.
        /// Caller continues with the next image right away.
        /// This method queues a request in a buffer and returns control
        /// to the caller. The queue has limited size, so if client code
        /// gets too far ahead of the buffer then the client thread will
        /// block until there is free space in the queue.
        /// </summary>
        /// <param name="clip"></param>
        /// <param name="file"></param>
        /// <param name="cro"></param>
        public Task<ClipExportResult> SaveAsync(Clip clip, string file, ClipRenderOptions cro)
        {
            // Arguments are checked before anything is queued, so a bad call throws without
            // touching the pipeline or succeeded.
            if (clip == null)
            {
                throw new ArgumentNullException(nameof(clip));
            }
            if (string.IsNullOrWhiteSpace(file))
            {
                throw new ArgumentException("Cannot be null or white space. ", nameof(file));
            }
            if (cro == null)
            {
                throw new ArgumentNullException(nameof(cro));
            }
            string dir = Path.GetDirectoryName(file);
            // A bare file name gives an empty directory, which Directory.Exists reports as
            // missing, so only paths with an existing directory part are accepted.
            if (!string.IsNullOrWhiteSpace(file) && !Directory.Exists(dir))
            {
                throw new DirectoryNotFoundException($"Directory '{dir}' not found for file '{Path.GetFileName(file)}'");
            }
            // The returned task belongs to this completion source, which travels with the
            // ClipExportItem and is settled by the stage that finishes or fails the item.
            TaskCompletionSource<ClipExportResult> tcs = new TaskCompletionSource<ClipExportResult>();
            Add(clip, file, cro, tcs);
            return tcs.Task;
        }

        /// <summary>
        /// Wraps the clip and queues it for caching, rendering or writing.
        /// Blocks while the inbound queue is full.
        /// </summary>
        private void Add(Clip clip, string file, ClipRenderOptions cro, TaskCompletionSource<ClipExportResult> tcs)
        {
            // After any failure, new clips are refused with an exception rather than queued as
            // skipped.
            if (!succeeded)
            {
                throw new Exception("Rejecting clip due to previous error.");
            }
            // WriteQueue is completed only when RenderTask ends, so either condition means the
            // pipeline has shut down.
            if (WriterTask.IsCompleted || WriteQueue.IsAddingCompleted)
            {
                throw new InvalidOperationException("Rejecting clip. This instance is closed.");
            }

            bool presentationMode = ScanEngine != null;
            // The first clip of an open sheet with no running cache task creates a new bounded
            // Inbound and starts CacheTask; later clips of the sheet reuse both until a sheet
            // event or Close calls CompleteAndWaitCache.
            if (presentationMode && CurrentSheet != null && CacheTask == null)
            {
                Inbound = new BlockingCollection<ClipExportItem>(QueueSizeHint);
                CacheTask = Task.Run(() =>
                {
                    try
                    {
                        // Stops on the first failed clip as well as when Inbound is closed; Take
                        // with cts.Token also ends when Close cancels.
                        while (succeeded && !Inbound.IsAddingCompleted)
                        {
                            ClipExportItem c;
                            try
                            {
                                c = Inbound.Take(cts.Token);
                            }
                            catch (OperationCanceledException)
                            {
                                break;
                            }
                            catch (InvalidOperationException)
                            {
                                break;
                            }
                            succeeded &= Cache(c);
                        }
                        // Drains clips queued before Inbound closed, still stopping at the first
                        // failure.
                        while (succeeded && Inbound.TryTake(out var clip))
                        {
                            succeeded &= Cache(clip);
                        }
                    }
                    catch (Exception ex)
                    {
                        succeeded = false;
                        Error($"CacheTask: {ex.Message}");
                    }

                    // Whatever is left after a failure or cancellation is failed as skipped, and
                    // its clip is disposed.
                    if (Inbound.Count > 0)
                    {
                        Error($"Discard {Inbound.Count} inbound clip(s).");
                        foreach (var item in Inbound)
                        {
                            using (item.Clip)
                            {
                                item.TrySetException($"CacheTask: skipped due to previous error.");
                                ReportProgress(item);
                            }
                        }
                    }
                });
            }
            ClipExportItem clipRef = new ClipExportItem(clip, cro, file, tcs);
            // With no scan engine, or with no document open, clips bypass caching.
            if (!presentationMode || CurrentDocument == null)
            {
                // A synthesized clip skips rendering: it is marked Rendered and goes straight to
                // WriteQueue.
                if (clip.IsSynthesized)
                {
                    Log("Adding SIDIF clip to the Write queue.");
                    clipRef.State = ClipExportState.Rendered;
                    WriteQueue.Add(clipRef);
                    
                }
                else
                {
                    Log("Adding adhoc clip to the Render queue.");
                    clipRef.State = ClipExportState.Ready;
                    RenderQueue.Add(clipRef);
                }
                InboundSerialNumber = clipRef.SerialNumber;
                ReportProgress(clipRef);
            }
            else if (!Inbound.IsAddingCompleted && Inbound.TryAdd(clipRef))
            {
                InboundSerialNumber = clipRef.SerialNumber;
                clipRef.State = ClipExportState.Submitted;
                ReportProgress(clipRef);
            }
            else
            {
                // Reached when Inbound is full and TryAdd failed; the plain Add below blocks until
                // CacheTask frees a slot, and trying TryAdd first limits this log line to the full
                // case.
                Log("Blocking for empty slot in Inbound");

                try
                {
                    if (Inbound.IsAddingCompleted)
                    {
                        throw new Exception($"{ClassName}.Add: {clip.SerialNumber}. Inbound is closed for addition.");
                    }

                    Inbound.Add(clipRef);
                    InboundSerialNumber = clipRef.SerialNumber;
                    clipRef.State = ClipExportState.Submitted;
                    ReportProgress(clipRef);
                }
                catch (Exception ex)
                {
                    // Any failure, including the closed-queue exception thrown above or Add
                    // throwing because Inbound closed while waiting, is rethrown as a general
                    // Exception carrying the original message.
                    throw new Exception($"{ClassName}.Add: Unable to add clip {ex.Message}");
                }
            }
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Called by Dispose to release managed resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Guards against repeated disposal; Close is also idempotent through the cancelled
            // token source.
            if (!disposedValue)
            {
                // Close runs only for an explicit Dispose, on the calling thread, and blocks until
                // the stages finish or time out.
                if (disposing)
                {
                    // Managed resources are released here.
                    Close();
                }
                disposedValue = true;
            }
        }

        /// <summary>
        /// Closes the queue and waits for the background task to complete gracefully.
        /// </summary>
        /// <remarks>Behavior occurs in the calling thread.</remarks>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method.
            Dispose(disposing: true);
        }
        #endregion
    }
}
