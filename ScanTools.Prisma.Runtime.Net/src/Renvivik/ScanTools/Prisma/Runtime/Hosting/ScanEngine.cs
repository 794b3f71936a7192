/*
 * Runs the scan runtime as a standalone engine with one instance at a time, and offers every scan
 * request in a blocking and a task-returning form. Each ScanAsync overload takes the simple lock,
 * checks any window handle, and calls a private _Scan overload. Most of these recreate the session
 * info and store the window handle and document limit first. Overloads that take an application,
 * or neither an application nor a file, reach _Scan(Application), which writes the application and
 * its profiles to temp files before the session starts. The task is then read from tcsScan. Each
 * Scan overload calls its ScanAsync twin, calls Block on tcsScan and returns _ScanResult. The
 * static _Created flag is set by the constructor and cleared when the instance is disposed.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime.Hosting
{
#pragma warning disable 1591

    public sealed partial class ScanEngine : Renvivik.ScanTools.Prisma.Runtime.ScanEngine
    {
        /// <summary>
        /// Set by a successful constructor and cleared only by FinalizeInternal, so at most one
        /// ScanEngine is live at a time.
        /// </summary>
        private static bool _Created = false;

        /// <summary>
        /// Construction fails unless the engine runs standalone and no other instance exists. On
        /// failure only base.Dispose(true) runs, which bypasses this class's Dispose override and
        /// so FinalizeInternal. A rejected second instance therefore does not clear the flag set by
        /// the live one.
        /// </summary>
        internal ScanEngine()
        {
            IsLoadedStandardScanErrorDialog = false;

            bool succeeded = false;

            try
            {
                if (!Engine.IsStandAlone)
                {
                    throw new InvalidOperationException(
                        "Already running as a user extension.");
                }

                if (_Created)
                {
                    throw new InvalidOperationException(
                        "An instance of ScanEngine is already active.");
                }

                _Created = true;
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    base.Dispose(true);
                }
            }
        }

        private void FinalizeInternal()
        {
            //  If the instance is released while an async operation is still pending, report it.
            //  In every case clear the _Created flag so that a new instance can be created.
            
            try
            {
                if (tcsScanEngine != null)
                {
                    tcsScanEngine.Dispose();
                    tcsScanEngine = null;

                    throw new InvalidOperationException(
                        "ScanEngine was disposed in the midst of an async operation. Are you missing an await operator?");
                }

                if (tcsScan != null)
                {
                    tcsScan.Dispose();
                    tcsScan = null;

                    throw new InvalidOperationException(
                        "ScanEngine was disposed in the midst of an async operation. Are you missing an await operator?");
                }
            }
            finally
            {
                _Created = false;
            }
        }

        /// <overload>
        /// Release the session handle.
        /// </overload>
        protected sealed override void Release()
        {
            ReleaseComSessionInfo();
            base.Release();
        }

        /// <summary>
        /// Pattern shared by every ScanAsync overload. TakeSimpleLock throws if a scan or scanner
        /// search is pending or another start is under way. _Lock is cleared in finally whether or
        /// not the start succeeded. The task is read from tcsScan only after _Scan returns. This
        /// overload and the file-only one pass straight to _Scan without recreating the session
        /// info here.
        /// </summary>
        public Task<ScanResult> ScanAsync(SessionCreateParams sessionCreationParams)
        {
            Task<ScanResult> task;

            try
            {
                TakeSimpleLock();
                _Scan(sessionCreationParams);
                task = tcsScan.AsyncTask();
            }
            finally
            {
                _Lock = false;
            }
            return task;
        }

        public Task<ScanResult> ScanAsync(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application, IntPtr windowHandle, int stopAfterDocumentCount)
        {
            Task<ScanResult> task;

            try
            {
                TakeSimpleLock();
                // Checked before any session state changes, so an invalid handle fails the request
                // with the session info left as it was.
                ValidateWindowHandle(windowHandle);
                _Scan(application, windowHandle, stopAfterDocumentCount);
                task = tcsScan.AsyncTask();
            }
            finally
            {
                _Lock = false;
            }
            return task;
        }

        public Task<ScanResult> ScanAsync(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application, int stopAfterDocumentCount)
        {
            Task<ScanResult> task;

            try
            {
                TakeSimpleLock();
                _Scan(application, stopAfterDocumentCount);
                task = tcsScan.AsyncTask();
            }
            finally
            {
                _Lock = false;
            }
            return task;
        }

        public Task<ScanResult> ScanAsync(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application, IntPtr windowHandle)
        {
            Task<ScanResult> task;

            try
            {
                TakeSimpleLock();
                ValidateWindowHandle(windowHandle);
                _Scan(application, windowHandle);
                task = tcsScan.AsyncTask();
            }
            finally
            {
                _Lock = false;
            }
            return task;
        }

        public Task<ScanResult> ScanAsync(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application)
        {
            Task<ScanResult> task;

            try
            {
                TakeSimpleLock();
                // Unlike the other Application overloads, this one recreates the session info and
                // sets the defaults itself: no window handle and a document limit of 0.
                ReleaseComSessionInfo();
                CreateComSessionInfo();
                WindowHandle = IntPtr.Zero;
                StopAfterDocumentCount = 0;
                _Scan(application);

                task = tcsScan.AsyncTask();
            }
            finally
            {
                _Lock = false;
            }
            return task;
        }

        public Task<ScanResult> ScanAsync(String applicationFile, IntPtr windowHandle, int stopAfterDocumentCount)
        {
            Task<ScanResult> task;

            try
            {
                TakeSimpleLock();
                ValidateWindowHandle(windowHandle);
                _Scan(applicationFile, windowHandle, stopAfterDocumentCount);
                task = tcsScan.AsyncTask();
            }
            finally
            {
                _Lock = false;
            }
            return task;
        }

        public Task<ScanResult> ScanAsync(String applicationFile, int stopAfterDocumentCount)
        {
            Task<ScanResult> task;

            try
            {
                TakeSimpleLock();
                _Scan(applicationFile, stopAfterDocumentCount);
                task = tcsScan.AsyncTask();
            }
            finally
            {
                _Lock = false;
            }
            return task;
        }

        public Task<ScanResult> ScanAsync(String applicationFile, IntPtr windowHandle)
        {
            Task<ScanResult> task;

            try
            {
                TakeSimpleLock();
                ValidateWindowHandle(windowHandle);
                _Scan(applicationFile, windowHandle);
                task = tcsScan.AsyncTask();
            }
            finally
            {
                _Lock = false;
            }
            return task;
        }

        public Task<ScanResult> ScanAsync(String applicationFile)
        {
            Task<ScanResult> task;

            try
            {
                TakeSimpleLock();
                _Scan(applicationFile);
                task = tcsScan.AsyncTask();
            }
            finally
            {
                _Lock = false;
            }
            return task;
        }

        public Task<ScanResult> ScanAsync(IntPtr windowHandle, int stopAfterDocumentCount)
        {
            Task<ScanResult> task;

            try
            {
                TakeSimpleLock();
                ValidateWindowHandle(windowHandle);
                _Scan(windowHandle, stopAfterDocumentCount);
                task = tcsScan.AsyncTask();
            }
            finally
            {
                _Lock = false;
            }
            return task;
        }

        public Task<ScanResult> ScanAsync(int stopAfterDocumentCount)
        {
            Task<ScanResult> task;

            try
            {
                TakeSimpleLock();
                _Scan(stopAfterDocumentCount);
                task = tcsScan.AsyncTask();
            }
            finally
            {
                _Lock = false;
            }
            return task;
        }

        public Task<ScanResult> ScanAsync(IntPtr windowHandle)
        {
            Task<ScanResult> task;

            try
            {
                TakeSimpleLock();
                ValidateWindowHandle(windowHandle);
                _Scan(windowHandle);
                task = tcsScan.AsyncTask();
            }
            finally
            {
                _Lock = false;
            }
            return task;
        }

        public Task<ScanResult> ScanAsync()
        {
            Task<ScanResult> task;

            try
            {
                TakeSimpleLock();
                // Only the handle and the limit are reset here; _Scan() recreates the session info
                // and builds a generic application.
                WindowHandle = IntPtr.Zero;
                StopAfterDocumentCount = 0;
                _Scan();
                task = tcsScan.AsyncTask();
            }
            finally
            {
                _Lock = false;
            }
            return task;
        }

        /// <summary>
        /// Every Scan overload works the same way: start through the ScanAsync twin, call Block on
        /// tcsScan, then return _ScanResult. Errors from the start, such as a busy instance, a bad
        /// handle or a bad application, are thrown directly to the caller.
        /// </summary>
        public ScanResult Scan(SessionCreateParams sessionCreationParams)
        {
            ScanAsync(sessionCreationParams);
            tcsScan.Block();
            return _ScanResult;
        }

        public ScanResult Scan(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application, IntPtr windowHandle, int stopAfterDocumentCount)
        {
            ScanAsync(application, windowHandle, stopAfterDocumentCount);
            tcsScan.Block();
            return _ScanResult;
        }

        public ScanResult Scan(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application, int stopAfterDocumentCount)
        {
            ScanAsync(application, stopAfterDocumentCount);
            tcsScan.Block();
            return _ScanResult;
        }

        public ScanResult Scan(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application, IntPtr windowHandle)
        {
            ScanAsync(application, windowHandle);
            tcsScan.Block();
            return _ScanResult;
        }

        public ScanResult Scan(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application)
        {
            ScanAsync(application);
            tcsScan.Block();
            return _ScanResult;
        }

        public ScanResult Scan(String applicationFile, IntPtr windowHandle, int stopAfterDocumentCount)
        {
            ScanAsync(applicationFile, windowHandle, stopAfterDocumentCount);
            tcsScan.Block();
            return _ScanResult;
        }

        public ScanResult Scan(String applicationFile, int stopAfterDocumentCount)
        {
            ScanAsync(applicationFile, stopAfterDocumentCount);
            tcsScan.Block();
            return _ScanResult;
        }

        public ScanResult Scan(String applicationFile, IntPtr windowHandle)
        {
            ScanAsync(applicationFile, windowHandle);
            tcsScan.Block();
            return _ScanResult;
        }

        public ScanResult Scan(String applicationFile)
        {
            ScanAsync(applicationFile);
            tcsScan.Block();
            return _ScanResult;
        }

        public ScanResult Scan(IntPtr windowHandle, int stopAfterDocumentCount)
        {
            ScanAsync(windowHandle, stopAfterDocumentCount);
            tcsScan.Block();
            return _ScanResult;
        }

        public ScanResult Scan(int stopAfterDocumentCount)
        {
            ScanAsync(stopAfterDocumentCount);
            tcsScan.Block();
            return _ScanResult;
        }

        public ScanResult Scan(IntPtr windowHandle)
        {
            ScanAsync(windowHandle);
            tcsScan.Block();
            return _ScanResult;
        }

        public ScanResult Scan()
        {
            ScanAsync();
            tcsScan.Block();
            return _ScanResult;
        }

        /// <summary>
        /// Private form of the get-task step that each ScanAsync overload repeats inline.
        /// </summary>
        private Task<ScanResult> ScanTask()
        {
            return tcsScan.AsyncTask();
        }

        /// <summary>
        /// Private form of the block-and-return step that each Scan overload repeats inline.
        /// </summary>
        private ScanResult BlockScan()
        {
            tcsScan.Block();
            return _ScanResult;
        }

        /// <summary>
        /// Overloads that take a window handle keep it only for the length of the call. The finally
        /// block resets WindowHandle to zero even when the start throws, so a later request does
        /// not start with a stale handle.
        /// </summary>
        private void _Scan(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application, IntPtr windowHandle, int stopAfterDocumentCount)
        {
            try
            {
                ReleaseComSessionInfo();
                CreateComSessionInfo();

                // The setter rejects a negative count with ArgumentOutOfRangeException. By then
                // the session info has already been recreated, but WindowHandle is not yet set.
                StopAfterDocumentCount = stopAfterDocumentCount;
                WindowHandle = windowHandle;

                _Scan(application);
            }
            finally
            {
                WindowHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Overloads without a handle parameter set WindowHandle to zero explicitly instead of
        /// resetting it in finally.
        /// </summary>
        private void _Scan(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application, int stopAfterDocumentCount)
        {
            ReleaseComSessionInfo();
            CreateComSessionInfo();

            WindowHandle = IntPtr.Zero;
            StopAfterDocumentCount = stopAfterDocumentCount;

            _Scan(application);
        }

        private void _Scan(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application, IntPtr windowHandle)
        {
            try
            {
                ReleaseComSessionInfo();
                CreateComSessionInfo();

                WindowHandle = windowHandle;
                StopAfterDocumentCount = 0;

                _Scan(application);
            }
            finally
            {
                WindowHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// An application may carry at most one edit, score and conversion profile each. With one
        /// profile, for example a score profile, the application is written to _temp_.CaldeviaAppDef in
        /// the temp folder. The profile goes beside it under the same base name, with
        /// ScoreProfile.FileExtension in place of the CaldeviaAppDef extension. Both files are
        /// overwritten on every scan.
        /// </summary>
        private void _Scan(Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application)
        {
            // Null and more than one profile of any kind are rejected before any file is written.
            if (application == null)
                throw new ArgumentNullException("application");

            String applicationFile = null;
            String scoreProfileFile = null;
            String editProfileFile = null;
            String conversionProfileFile = null;

            if (application.EditProfiles.Count > 1)
            {
                throw new ArgumentException(
                    "Too many edit profiles associated with application. Specify a single edit profile.",
                    "application");
            }

            if (application.ScoreProfiles.Count > 1)
            {
                throw new ArgumentException(
                    "Too many score profiles associated with application. Specify a single score profile.",
                    "application");
            }

            if (application.ConversionProfiles.Count > 1)
            {
                throw new ArgumentException(
                    "Too many conversion profiles associated with application. Specify a single conversion profile.",
                    "application");
            }

            // With a temp path of C:\Temp\, this gives C:\Temp\_temp_.CaldeviaAppDef. Every
            // profile path is derived from this same name.
            applicationFile = Path.Combine(Path.GetTempPath(), @"_temp_.CaldeviaAppDef");

            if (application.EditProfiles.Count == 1)
            {
                editProfileFile = Path.ChangeExtension(applicationFile, EditProfile.FileExtension);
            }

            if (application.ScoreProfiles.Count == 1)
            {
                scoreProfileFile = Path.ChangeExtension(applicationFile, ScoreProfile.FileExtension);
            }

            if (application.ConversionProfiles.Count == 1)
            {
                conversionProfileFile = Path.ChangeExtension(applicationFile, ConversionProfile.FileExtension);
            }

            // Params are created only when at least one profile file is planned. With no profiles,
            // the request takes the plain file overload below.
            SessionCreateParams sessionCreateParams
                = scoreProfileFile == null && editProfileFile == null && conversionProfileFile == null
                ? null
                : new SessionCreateParams();

            // Only an ApplicationDefinitionException thrown while saving becomes an
            // ArgumentException on application; other exceptions propagate unchanged. A failure
            // part way through leaves the files already saved in place.
            try
            {
                application.SaveToFile(applicationFile);

                if (scoreProfileFile != null)
                {
                    application.ScoreProfiles[0].SaveToFile(scoreProfileFile);
                    sessionCreateParams.ScoreProfileFile = scoreProfileFile;
                }

                if (editProfileFile != null)
                {
                    application.EditProfiles[0].SaveToFile(editProfileFile);
                    sessionCreateParams.EditProfileFile = editProfileFile;
                }

                if (conversionProfileFile != null)
                {
                    application.ConversionProfiles[0].SaveToFile(conversionProfileFile);
                    sessionCreateParams.ConversionProfileFile = conversionProfileFile;
                }
            }
            catch (ApplicationDefinitionException e)
            {
                throw new ArgumentException(e.Message, "application");
            }

            // ApplicationFile is set on the params only on this route, after every profile path.
            if (sessionCreateParams != null)
            {
                sessionCreateParams.ApplicationFile = applicationFile;
                _Scan(sessionCreateParams);
            }
            else
            {
                _Scan(applicationFile);
            }
        }

        private void _Scan(string applicationFile, IntPtr windowHandle, int stopAfterDocumentCount)
        {
            try
            {
                ReleaseComSessionInfo();
                CreateComSessionInfo();

                StopAfterDocumentCount = stopAfterDocumentCount;
                WindowHandle = windowHandle;

                _Scan(applicationFile);
            }
            finally
            {
                WindowHandle = IntPtr.Zero;
            }
        }

        private void _Scan(string applicationFile, int stopAfterDocumentCount)
        {
            ReleaseComSessionInfo();
            CreateComSessionInfo();

            WindowHandle = IntPtr.Zero;
            StopAfterDocumentCount = stopAfterDocumentCount;

            _Scan(applicationFile);
        }

        private void _Scan(string applicationFile, IntPtr windowHandle)
        {
            try
            {
                ReleaseComSessionInfo();
                CreateComSessionInfo();

                WindowHandle = windowHandle;
                StopAfterDocumentCount = 0;

                _Scan(applicationFile);
            }
            finally
            {
                WindowHandle = IntPtr.Zero;
            }
        }

        private void _Scan(IntPtr windowHandle, int stopAfterDocumentCount)
        {
            try
            {
                ReleaseComSessionInfo();
                CreateComSessionInfo();

                WindowHandle = windowHandle;
                StopAfterDocumentCount = stopAfterDocumentCount;

                _Scan();
            }
            finally
            {
                WindowHandle = IntPtr.Zero;
            }
        }

        private void _Scan(int stopAfterDocumentCount)
        {
            ReleaseComSessionInfo();
            CreateComSessionInfo();

            WindowHandle = IntPtr.Zero;
            StopAfterDocumentCount = stopAfterDocumentCount;

            _Scan();
        }

        private void _Scan(IntPtr windowHandle)
        {
            try
            {
                ReleaseComSessionInfo();
                CreateComSessionInfo();

                WindowHandle = windowHandle;
                StopAfterDocumentCount = 0;

                _Scan();
            }
            finally
            {
                WindowHandle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Builds a generic application and runs the common Application path. GC.KeepAlive keeps
        /// this instance reachable until that call has returned.
        /// </summary>
        private void _Scan()
        {
            ReleaseComSessionInfo();
            CreateComSessionInfo();

            var application = CreateGenericApplication();

            _Scan(application);

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Static, so it reports whether any instance is live, not this one in particular.
        /// </summary>
        internal static bool Created { [return: MarshalAs(UnmanagedType.U1)] get { return _Created; } }

        private IntPtr _SessionInfo;
        private IntPtr WindowHandle;

        private int _StopAfterDocumentCount;
        /// <summary>
        /// Bounded below at 0 only; 0 is the value the overloads without a count store.
        /// </summary>
        private int StopAfterDocumentCount
        {
            get { return _StopAfterDocumentCount; }

            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException(
                        "stopAfterDocumentCount",
                        value,
                        "Must be non-negative.");
                }

                _StopAfterDocumentCount = value;
            }
        }

        /// <summary>
        /// Same release-then-create pair that the scan overloads run before storing their settings.
        /// </summary>
        private void ClearInternalSession()
        {
            ReleaseComSessionInfo();
            CreateComSessionInfo();
        }

        /// <summary>
        /// Set to false by the constructor and to true after the first successful
        /// HookStandardScanErrorDialog call, so the extension is chained at most once per instance.
        /// </summary>
        private bool IsLoadedStandardScanErrorDialog;

        /// <summary>
        /// Covers only the synchronous start of a request: TakeSimpleLock sets it and every
        /// ScanAsync clears it in finally. A scan that is still running is tracked through tcsScan
        /// instead.
        /// </summary>
        private bool _Lock;

        private void HookStandardScanErrorDialog()
        {
            if (!IsLoadedStandardScanErrorDialog)
            {
                // The flag is set only after ChainUserExtension returns, so a call that throws is
                // tried again on the next hook.
                ChainUserExtension("ScanTools.Prisma.UI, Version=3.0.0.0, Culture=neutral, PublicKeyToken=b06d16ab98382fb8", false);
                
                IsLoadedStandardScanErrorDialog = true;
            }
        }

        /// <summary>
        /// Forwards to the two-argument overload with the default search settings.
        /// </summary>
        internal void FindAndConfigureScanner(ScannerModel scannerModel)
        {
            FindAndConfigureScanner(ScannerSearchHints.DefaultSearchSettings, scannerModel);
        }

        /// <summary>
        /// Two checks in order. First, a scan or scanner search whose helper has not yet been set
        /// to null by its signal method. Second, a start already under way on this instance.
        /// </summary>
        private void TakeSimpleLock()
        {
            if (tcsScan != null || tcsScanEngine != null)
            {
                throw new InvalidOperationException(
                    "The runtime is busy processing another request");
            }

            if (_Lock)
            {
                throw new InvalidOperationException(
                    "The runtime is busy processing another request. The instance is locked preparatory to starting an operation.");
            }

            _Lock = true;
        }

        /// <summary>
        /// A zero handle means no window and is accepted; any other value must pass user32
        /// IsWindow. GC.KeepAlive keeps the instance reachable until after the native call.
        /// </summary>
        private void ValidateWindowHandle(IntPtr windowHandle)
        {
            if (windowHandle != IntPtr.Zero && !IsWindow(windowHandle))
            {
                throw new InvalidOperationException("Invalid window handle.");
            }

            GC.KeepAlive(this);
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool IsWindow(IntPtr hWnd);

#pragma warning restore 1591
    }
}
