/*
 * Carries one clip through an export: an optional render step, a save to TargetFile, and a result
 * or fault handed to the caller through a TaskCompletionSource. A caller runs Render and then
 * Save, or SaveQuick alone, on each item, passing the same ref flag along so that once one item
 * fails, every later item faults with "skipped due to previous error." State, Exception and Task
 * are read from the completion source when there is one, and from the stored state otherwise. Each
 * step disposes the images it no longer needs, so an item can be rendered and saved only once.
 */
namespace Renvivik.ScanTools.Prisma.Runtime
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Threading.Tasks; // for Task.

    /// <summary>
    /// Exposes the outcome of one export to callers through Task, State and Exception.
    /// </summary>
    public class ClipExportItem
    {
        /// <summary>
        /// May be null; then no result or fault is reported, and State returns only the value
        /// stored last.
        /// </summary>
        private TaskCompletionSource<ClipExportResult> Tcs;

        internal ClipExportItem(Clip clip, ClipRenderOptions clipRenderOptions, string file, TaskCompletionSource<ClipExportResult> tcs)
            : this(clip.SerialNumber, clip.Id, clipRenderOptions, file, tcs)
        {
            // A synthesized clip is kept as the finished image, so Render leaves it as it is and
            // Save writes it directly.
            if (clip.IsSynthesized)
            {
                RenderedClip = clip;
            }   
            else
            {
                Clip = clip;
            }
        }

        internal ClipExportItem(int serialNumber, long id, ClipRenderOptions clipRenderOptions, string file, TaskCompletionSource<ClipExportResult> tcs)
        {
            SerialNumber = serialNumber;
            Id = id;
            ClipRenderOptions = clipRenderOptions;
            TargetFile = file;

            Tcs = tcs;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string CacheFile { get; internal set; }

        /// Gets the serial number of the Clip.
        public int SerialNumber { get; internal set; }

        /// Gets the identifier of the Clip.
        /// for internal use. for SR1-12379
        [EditorBrowsable(EditorBrowsableState.Never)]
        public long Id { get; internal set; }

        /// Gets the ClipRenderOptions for the Clip.
        public ClipRenderOptions ClipRenderOptions { get; internal set; }

        /// Gets the file where the rendered Clip is saved.
        public string TargetFile { get; internal set; }
        
        internal Clip Clip { get; set; }
        internal Image RenderedClip { get; set; }

        /// Gets the Task object which represents the status of the current operation.
        public Task Task
        {
            get
            {
                // Null when the item was built without a completion source.
                return Tcs?.Task;
            }
        }

        /// Gets the exception thrown if an error occurs in the process of the operation.
        public Exception Exception
        {
            get
            {
                // Null unless the task has faulted, including a fault set by TrySetCanceled.
                if (Tcs == null || Tcs.Task.IsFaulted == false)
                {
                    return null;
                }

                // Task.Exception is an AggregateException, so this returns the first inner
                // exception; for faults set in this class that is the ClipExportException built by
                // TrySetException or TrySetCanceled.
                if (Tcs.Task.Exception.GetType().Equals(typeof(AggregateException)))
                {
                    return Tcs.Task.Exception.InnerExceptions[0];
                }

                return Tcs.Task.Exception;
            }
        }

        private ClipExportState _State;
        
        /// Gets the current state of the ClipExport operation.
        public ClipExportState State
        {
            // The task's outcome takes precedence over the stored value; the stored value is used
            // only while the task is still pending or when there is no task.
            get
            {
                if (Tcs == null)
                {
                    return this._State;
                }
                if (Tcs.Task.IsFaulted)
                {
                    // TrySetCanceled faults the task rather than canceling it, so the stored
                    // Canceled value is what tells a cancel apart from a real failure.
                    if (_State == ClipExportState.Canceled)
                        return ClipExportState.Canceled;
                    return ClipExportState.Faulted;
                }
                else if (Tcs.Task.IsCanceled)
                {
                    return ClipExportState.Canceled;
                }
                else if (Tcs.Task.IsCompleted)
                {
                    return ClipExportState.Exported;
                }
                else
                {
                    return this._State;
                }
            }

            internal set
            {
                _State = value;
            }
        }

        // Returns false if the operation has failed while "succeeded" is true.
        // The return value is the combination of "succeeded" state and the current operation state.
        // It is used to skip the operation which should be skipped due to a previous error. 
        internal bool Render(ref bool succeeded)
        {
            // If the flag comes in false, the item faults without rendering and the flag stays
            // false.
            try
            {
                // To skip the operation for the succeeding files because a previous failed.
                if (!succeeded)
                {
                    throw new Exception("skipped due to previous error.");
                }

                // Can be skipped. (using the rendered Clip)
                if (Clip != null)
                {
                    // Skipped when Clip is null, for example for a synthesized clip, and the
                    // item's existing RenderedClip is used as it is.
                    RenderedClip = Clip.Render(ClipRenderOptions);
                    State = ClipExportState.Rendered;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Clearing the shared flag makes every later Render or Save call on this flag
                // fault as skipped.
                succeeded = false;

                var message = string.Format("Render: {0} {1}, {2}", ex.Message, SerialNumber, Id);
                TrySetException(message);

                return false;
            }
            finally
            {
                // Disposes only the source clip; the rendered image is kept for Save.
                Free(false);
            }
        }

        // Returns false if the operation has failed while "succeeded" is true.
        // The return value is the combination of "succeeded" state and the current operation state.
        // It is used to skip the operation which should be skipped due to a previous error. 
        internal bool Save(ref bool succeeded)
        {
            try
            {
                // To skip the operation for the succeeding files because a previous failed.
                if (!succeeded)
                {
                    throw new Exception("skipped due to previous error."); 
                }

                if (RenderedClip != null)
                {
                    if (string.IsNullOrWhiteSpace(TargetFile)) throw new ArgumentNullException(nameof(File));

                    // Interning makes equal paths return the same string instance, so items with
                    // the same target file wait on one lock and never write that file at the same
                    // time.
                    var acquiredLock = string.Intern(TargetFile); // to lock the same thing
                    lock (acquiredLock)
                    {
                        // check if my result has been determined
                        if (!succeeded)
                        {
                            // Checked again because the flag may have been cleared while this call
                            // was waiting for the lock.
                            throw new Exception("skipped due to previous error."); 
                        }

                        try
                        {
                            RenderedClip.Save(TargetFile, ClipRenderOptions.FileType, ClipRenderOptions.CompressionType, ClipRenderOptions.QualityFactor, ClipRenderOptions.PixelFormat, ClipRenderOptions.MultiPageFile, ClipRenderOptions.AllowDithering);
                        }
                        catch (Exception ex)
                        {
                            string strErrorHead = "Imaging Library Error: ";
                            int nErrorHeadIndex = ex.Message.IndexOf(strErrorHead);
                            // Keeps only the text after the imaging library's prefix; for example,
                            // "Imaging Library Error: disk full" becomes "disk full".
                            string strErrorMessage = (nErrorHeadIndex < 0) ? ex.Message : ex.Message.Substring(nErrorHeadIndex + strErrorHead.Length);
                            succeeded = false;
                            throw new Exception(strErrorMessage);
                        }
                    }

                    // The state is set before TrySetResult, so a caller resumed by the completed
                    // task already sees Exported.
                    State = ClipExportState.Exported;
                    TrySetResult();

                    return true;
                }
                else
                {
                    // Reached when Render was not called, failed, or the image was already saved
                    // and freed.
                    throw new InvalidOperationException("There is no rendered clip to save.");
                }
            }
            catch (Exception ex)
            {
                succeeded = false;

                var message = "Save " + ToString() + ": " + ex.Message;
                TrySetException(message);

                return false;
            }
            finally
            {
                // Disposes both the source clip and the rendered image, whether the save worked or
                // not.
                Free(true);
            }
        }

        /// <summary>
        /// Saves the source clip straight to TargetFile with the render options, without a separate
        /// render step; it needs Clip, so a synthesized item, whose Clip is null, faults here.
        /// </summary>
        internal bool SaveQuick(ref bool succeeded)
        {
            try
            {
                if (!succeeded)
                {
                    throw new Exception("skipped due to previous error."); 
                }

                if (Clip != null)
                {
                    if (string.IsNullOrWhiteSpace(TargetFile)) throw new ArgumentNullException(nameof(File));

                    var acquiredLock = String.Intern(TargetFile); // to lock the same thing
                    lock (acquiredLock)
                    {
                        if (!succeeded)
                        {
                            throw new Exception("skipped due to previous error."); 
                        }

                        try
                        {
                            Clip.Save(TargetFile, ClipRenderOptions);
                        }
                        catch (Exception ex)
                        {
                            string strErrorHead = "Imaging Library Error: ";
                            int nErrorHeadIndex = ex.Message.IndexOf(strErrorHead);
                            string strErrorMessage = (nErrorHeadIndex < 0) ? ex.Message : ex.Message.Substring(nErrorHeadIndex + strErrorHead.Length);
                            succeeded = false;
                            throw new Exception(strErrorMessage);
                        }
                    }

                    State = ClipExportState.Exported;
                    TrySetResult();

                    return true;
                }
                else
                {
                    throw new InvalidOperationException("There is no rendered clip to save.");
                }
            }
            catch (Exception ex)
            {
                succeeded = false;

                var message = "Save " + ToString() + ": " + ex.Message;
                TrySetException(message);

                return false;
            }
            finally
            {
                Free(true);
            }
        }

        /// <summary>
        /// When both is false, only the source clip is released; disposed fields are set to null,
        /// so calling this again does nothing.
        /// </summary>
        internal void Free(bool both = false)
        {
            if (both && RenderedClip != null)
            {
                RenderedClip.Dispose();
                RenderedClip = null;
            }

            if (Clip != null)
            {
                Clip.Dispose();
                Clip = null;
            }
        }

        internal void TrySetCanceled()
        {
            if (Tcs != null)
            {
                State = ClipExportState.Canceled;

                // The task is faulted, not canceled, so awaiting it throws a ClipExportException;
                // State still reports Canceled.
                Tcs.TrySetException(new ClipExportException(MakeExceptionMessage("A Task was canceled."), this));
            }
        }

        internal void TrySetException(string message)
        {
            if (Tcs != null)
            {
                Tcs.TrySetException(new ClipExportException(MakeExceptionMessage(message), this));
            }
        }
        
        internal void TrySetResult()
        {
            if (Tcs != null)
            {
                // SetResult throws if the task has already completed, unlike the TrySet calls used
                // for faults.
                Tcs.SetResult(new ClipExportResult()
                {
                    ClipRenderOptions = ClipRenderOptions,

                    SerialNumber = SerialNumber,
                    Id = Id,

                    TargetFile = TargetFile
                });
            }
        }

        public override string ToString()
        {
            // Uses only the file name, so "C:\out\a.tif" with serial 3, id 42 gives "a.tif, 3, 42,
            // Exported".
            return string.Format("{0}, {1}, {2}, {3}", Path.GetFileName(TargetFile), SerialNumber, Id, State); 
        }

        internal string MakeExceptionMessage(string message)
        {
            return ToString() + ": " + message;
        }

        internal string MakeMessage()
        {
            // Gives the fault message if the item faulted, and otherwise its ToString summary.
            return (Exception != null) ? Exception.Message ?? "" : ToString() ?? "";
        }
    }
}
