using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime.Hosting
{
    /// <summary>
    /// The hosted engine's link to the COM scan engine: creating it, searching for the scanner and
    /// starting a session. The COM engine is created by its class name and called by member name, as
    /// a dispatch interface is; its events come back through IScanEvents (Attach subscribes). Calls that start a search or
    /// a session are posted to the message queue, so their events arrive once the caller awaits or
    /// blocks (FlushMessageQueue).
    /// </summary>
    public sealed partial class ScanEngine
    {
        internal const string ComEngineClass = "ScanToolsPrismaLink.ScanningManager, ScanSdkNative";

        internal object _userData;

        /// <summary>Creates the hosted engine and the COM engine behind it.</summary>
        internal static ScanEngine Create()
        {
            var engine = new ScanEngine();
            try
            {
                engine.Attach(Activator.CreateInstance(Type.GetType(ComEngineClass, true)));
            }
            catch (Exception)
            {
                engine.Dispose();
                throw;
            }
            return engine;
        }

        private object CallComEngine(string name, params object[] values)
        {
            if (_ComEngine == null)
                throw new ObjectDisposedException("ScanEngine");
            return ComDispatch.Call(_ComEngine, name, values);
        }

        internal void FindAndConfigureScanner(ScannerSearchHints scannerSearchHints, ScannerModel scannerModel)
        {
            FindAndConfigureScanner(scannerSearchHints, scannerModel, null);
        }

        /// <summary>
        /// Starts the scanner search; ScannerSearch, ScannerFound and ScannerSearchComplete follow, and
        /// the last one completes AsyncTaskForScanEngine with this engine or with "No scanner found.".
        /// </summary>
        internal void FindAndConfigureScanner(ScannerSearchHints scannerSearchHints, ScannerModel scannerModel, SerialPort serialPort)
        {
            if (scannerSearchHints == null)
                throw new ArgumentNullException("scannerSearchHints");
            tcsScanEngine = new TaskCompletionHelper<ScanEngine>(this);
            tcsScanEngine.SignalNotReady();
            string portName = serialPort?.PortName;
            MessageQueue.Post(() => CallComEngine("FindScanner", (int)scannerModel, portName));
        }

        /// <summary>
        /// Starts a session with the files given; the session's events follow, and SessionComplete
        /// completes the scan task with the result.
        /// </summary>
        private void _Scan(SessionCreateParams sessionCreateParams)
        {
            if (sessionCreateParams == null)
                throw new ArgumentNullException("sessionCreateParams");
            FileMustExist(sessionCreateParams.ApplicationFile, "ApplicationFile", false);
            FileMustExist(sessionCreateParams.ScoreProfileFile, "ScoreProfileFile", true);
            FileMustExist(sessionCreateParams.EditProfileFile, "EditProfileFile", true);
            FileMustExist(sessionCreateParams.ConversionProfileFile, "ConversionProfileFile", true);
            if (_ActiveScanner == null)
                throw new InvalidOperationException("No scanner found.");
            // the standard scan error dialog (009) handles the session's scan errors
            HookStandardScanErrorDialog();

            if (_SessionInfo == IntPtr.Zero)
                CreateComSessionInfo();
            var session = (SessionCreateParams)GCHandle.FromIntPtr(_SessionInfo).Target;
            session.ApplicationFile = sessionCreateParams.ApplicationFile;
            session.ScoreProfileFile = sessionCreateParams.ScoreProfileFile;
            session.EditProfileFile = sessionCreateParams.EditProfileFile;
            session.ConversionProfileFile = sessionCreateParams.ConversionProfileFile;

            _ScanResult = new InternalScanResult();
            tcsScan = new TaskCompletionHelper<ScanResult>(_ScanResult);
            tcsScan.SignalNotReady();
            IntPtr windowHandle = WindowHandle;
            int stopAfterDocumentCount = StopAfterDocumentCount;
            MessageQueue.Post(() => CallComEngine("Scan", session.ApplicationFile, session.ScoreProfileFile,
                session.EditProfileFile, session.ConversionProfileFile, windowHandle, stopAfterDocumentCount));
        }

        private void _Scan(string applicationFile)
        {
            _Scan(new SessionCreateParams { ApplicationFile = applicationFile });
        }

        /// <summary>The session info holds the files of the next session; each scan starts a fresh one.</summary>
        private void CreateComSessionInfo()
        {
            ReleaseComSessionInfo();
            _SessionInfo = GCHandle.ToIntPtr(GCHandle.Alloc(new SessionCreateParams()));
        }

        private void ReleaseComSessionInfo()
        {
            if (_SessionInfo != IntPtr.Zero)
            {
                GCHandle.FromIntPtr(_SessionInfo).Free();
                _SessionInfo = IntPtr.Zero;
            }
        }

        private void FlushMessageQueue()
        {
            MessageQueue.Flush();
        }

        /// <summary>Writes the exception and its stack trace to a log file in the temp folder; returns its path.</summary>
        private static string LogException(Exception exception)
        {
            string logFile = Path.Combine(Path.GetTempPath(), "ScanTools.Prisma.Runtime.log");
            File.AppendAllText(logFile, string.Format("{0:u}\n{1}\n\n", DateTime.Now, exception));
            return logFile;
        }

        /// <summary>The application a scan without one uses: one document of one sheet with one field.</summary>
        internal static Application CreateGenericApplication()
        {
            Application result = new Application();
            result.Name = "Generic Application";
            result.AppNumber = "001";
            // The document is added before its record is created, and the sheet is created only after
            // document.Record is set.
            ApplicationDefinition.Document document = result.CreateDocument("Generic Document");
            result.AddDocument(document);
            Record record = result.CreateRecord("Generic Record");
            record.NewField("field1", FieldType.Alphanumeric, 1);
            result.AddRecord(record);
            document.Record = record;
            document.NewSheet();
            return result;
        }

        internal static void FileMustExist(string file, string argName, bool maybeUnspecified)
        {
            // Whitespace-only names count as unspecified and are never checked on disk.
            if (string.IsNullOrWhiteSpace(file))
            {
                if (!maybeUnspecified)
                {
                    throw new ArgumentException("File not specified.", argName);
                }
            }
            else if (!File.Exists(file))
            {
                // Reached only for a non-blank name that does not exist.
                throw new IOException($"File '{file}' not found");
            }
        }
    }
}
