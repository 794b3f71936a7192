namespace Renvivik.ScanTools.Prisma.Runtime
{
    using System;
    using System.Threading.Tasks;

    /// This class is for unmanaged applications.(Application using DotNetExtBridge)
    /// Render and Save can be performed separately.
    internal class AsyncClip : IDisposable
    {
        #region members
        /// <summary>
        /// Holds the source clip until Render consumes it; Render and Dispose both dispose it and
        /// set it to null, so it is released once.
        /// </summary>
        private Clip Clip;

        /// <summary>
        /// Non-null only between a successful Render and the following Write or Dispose; HasImage
        /// reports this.
        /// </summary>
        private Image RenderedClip;

        /// the render option. .
        private ClipRenderOptions Cro;

        /// <summary>
        /// May be null; every completion call checks it first, so an AsyncClip without one simply
        /// reports nothing.
        /// </summary>
        private TaskCompletionSource<bool> Tcs;

        /// Gets the full-pathed file name of the saved clip.
        public string File { get; internal set; }

        /// indicates whether the object has been disposed.
        private bool disposedValue = false;
        #endregion

        #region constructors
        /// Initializes a new instance of the AsyncClip class.
		/// the Clip instance
        internal AsyncClip(Clip c)
        {
            Clip = c;
            // Default options are used by the parameterless Render and Write overloads.
            Cro = new ClipRenderOptions();
        }

        /// Initializes a new instance of the AsyncClip class.
		/// the Clip instance
        /// the render option.
        internal AsyncClip(Clip c, ClipRenderOptions cro)
        {
            Clip = c;
            this.Cro = cro;
        }

        /// Initializes a new instance of the AsyncClip class.
		/// the Clip instance
        /// the render option.
        /// full path where the clip is saved.
        /// TaskCompletionSource
        internal AsyncClip(Clip clip, ClipRenderOptions cro, string file, TaskCompletionSource<bool> tcs = null)
        {
            Clip = clip;
            Cro = cro;

            File = file;

            Tcs = tcs;
        }
        #endregion

        #region methods

        /// Logging hook; writes nothing.
        /// logs
        private void Log(string s)
        {
        }
        #endregion

        #region public interface

        /// render the Clip.
        public void Render()
        {
             Render(Cro);
        }

        /// Write the Clip.
        /// the full pathed file where it is written.
        /// <returns>result</returns>
        public bool Write(string file)
        {
            return Write(file, Cro);
        }

        /// Write the Clip.
        /// <returns>result</returns>
        public bool Write()
        {
            return Write(File, Cro);
        }
        #endregion

        #region internal interface

        public AsyncClip Render(ClipRenderOptions cro)
        {
            if (Clip != null)
            {
                // The clip is disposed right after rendering, so a second Render call does nothing
                // and keeps the first image.
                RenderedClip = Clip.Render(cro);
                Clip.Dispose();
                Clip = null;
            }

            return this;
        }

        public bool Write(string file, ClipRenderOptions cro)
        {
            try
            {
                if (RenderedClip != null)
                {
                    // Thrown inside the try, so a blank file name is reported through SetException
                    // and a false return, not to the caller.
                    if (string.IsNullOrWhiteSpace(file)) throw new ArgumentNullException(nameof(file));

                    Log("Actual Save: " + file);
                    RenderedClip.Save(file, cro.FileType, cro.CompressionType, cro.QualityFactor, cro.PixelFormat, cro.MultiPageFile, cro.AllowDithering);
                    // The image is released after one save, so a second Write with no new Render
                    // saves nothing but still returns true.
                    RenderedClip.Dispose();
                    RenderedClip = null;

                    // SetResult throws if the task is already completed; that exception is caught
                    // below, which then calls SetException on the same completed task.
                    if (Tcs != null) Tcs.SetResult(true);
                }

                // Also returns true when nothing was rendered; HasImage tells the two cases apart.
                return true;
            }
            catch (Exception ex)
            {
                SetException(ex);

                Log(file + ":" + ex.Message);

                return false;
            }
        }
        #endregion

        internal void SetResult(bool result)
        {
            if (Tcs != null) Tcs.SetResult(result);
        }

        internal void SetException(Exception ex)
        {
            if (Tcs != null) Tcs.SetException(ex);
        }

        public bool HasImage()
        {
            return (RenderedClip != null);
        }

        #region IDisposable implementation
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (Clip != null)
                    {
                        Clip.Dispose();
                        Clip = null;
                    }

                    if (RenderedClip != null)
                    {
                        RenderedClip.Dispose();
                        RenderedClip = null;
                    }
                }
                // Marked disposed even when called with disposing false, so a later Dispose(true)
                // will not release the clip or the image.
                disposedValue = true;
            }
        }

        void IDisposable.Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
