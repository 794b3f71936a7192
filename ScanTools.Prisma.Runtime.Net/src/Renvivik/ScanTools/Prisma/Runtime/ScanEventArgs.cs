using System;
using System.Collections.Generic;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using Renvivik.ScanTools.Prisma.Runtime.Hosting;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// The state of a scan session between the COM engine's events: the session's application and
    /// scanner, the sheet in the transport and the document it belongs to, and the scan errors being
    /// reported. Requests from the handlers (stacker, print string, reject or cancel the document,
    /// end the session, raise an error) go back to the engine through its event arguments object,
    /// bound by member name (ComDispatch).
    /// </summary>
    internal sealed class ScanEventArgs : IDisposable
    {
        internal const string EndSessionAction = "EndSession";

        private readonly object _ComArgs;
        private readonly ScanEngine _Engine;

        internal ScanEventId EventId;
        internal Sheet Sheet;
        internal ScannedDocument Document;
        internal ImageSource Slk;
        internal readonly ScanContext Context = new ScanContext();
        internal readonly List<ScanError> ScanErrors = new List<ScanError>();
        internal readonly List<ScanErrorAction> ScanErrorActions = new List<ScanErrorAction>();
        internal string LastDisplayField = string.Empty;
        internal ExpectedSheet ExpectedSheet = ExpectedSheet.StartOfDocument;
        internal unsafe IDocumentContext* DocumentContext;

        private Application _Application;
        private SessionCreateParams _SessionCreateParams;
        private int _DocumentCount;
        private bool _DisplayReadLevels;
        private IntPtr _ReadLevelsWindow;

        internal ScanEventArgs(object comArgs, ScanEngine engine)
        {
            _ComArgs = comArgs;
            _Engine = engine;
        }

        internal ScanEventArgs(object comArgs) : this(comArgs, null)
        {
        }

        internal Scanner ActiveScanner { get { return _Engine?._ActiveScanner; } }

        /// <summary>The files the session scans with, as the engine reports them.</summary>
        internal SessionCreateParams SessionCreateParams
        {
            get
            {
                if (_SessionCreateParams == null && _ComArgs != null)
                {
                    _SessionCreateParams = new SessionCreateParams
                    {
                        ApplicationFile = Get<string>("ApplicationFile"),
                        ScoreProfileFile = Get<string>("ScoreProfileFile"),
                        EditProfileFile = Get<string>("EditProfileFile"),
                        ConversionProfileFile = Get<string>("ConversionProfileFile")
                    };
                }
                return _SessionCreateParams;
            }
        }

        /// <summary>The session's application definition, loaded once from its file.</summary>
        internal Application Application
        {
            get
            {
                string file = SessionCreateParams?.ApplicationFile;
                if (_Application == null && !string.IsNullOrWhiteSpace(file))
                    _Application = Application.LoadApplication(file);
                return _Application;
            }
        }

        /// <summary>The sheet entering the transport, read from the engine's scanner record.</summary>
        internal Sheet CreateSheet()
        {
            Slk = ImageSource.FromScanner(Get<IntPtr>("SlkRecord"));
            var sheet = Slk.GetSheet();
            sheet.SerialNumber = Get<int>("SerialNumber");
            return sheet;
        }

        /// <summary>
        /// The engine has matched the sheet to a sheet of the application: the first sheet of a document
        /// starts a new document, the others join the current one.
        /// </summary>
        internal void IdentifySheet()
        {
            string documentName = Get<string>("DocumentName");
            int sheetNumber = Get<int>("SheetNumber");
            ApplicationDefinition.Document definition = null;
            foreach (ApplicationDefinition.Document document in Application.Documents)
            {
                if (string.Equals(document.Name, documentName, StringComparison.OrdinalIgnoreCase))
                    definition = document;
            }
            if (definition == null)
                throw new InternalException(string.Format("The engine identified the sheet as document '{0}', which the application does not define.", documentName));
            if (Document == null || sheetNumber == 1)
            {
                Document?.Dispose();
                Document = new ScannedDocument(IntPtr.Zero);
                Document.Definition = definition;
                Document.DocumentNumber = _DocumentCount++;
                ClearSheets();
            }
            Sheet.Document = Document;
            Sheet.SheetNumber = sheetNumber;
            Sheet.Definition = definition.Sheets[sheetNumber - 1];
            ExpectedSheet = sheetNumber < definition.Sheets.Count ? ExpectedSheet.SheetSequence : ExpectedSheet.StartOfDocument;
        }

        internal void AddSheet()
        {
            if (Document != null && Sheet != null && !Document._Sheets.Contains(Sheet))
                Document._Sheets.Add(Sheet);
        }

        internal void ClearSheets()
        {
            Document?._Sheets.Clear();
        }

        /// <summary>
        /// Opens the document's connection to the session's data through the SDK's OLE DB provider. Where
        /// the provider can't be had (Mono has no OLE DB), the document keeps no connection and its field
        /// accessors say so.
        /// </summary>
        internal void PrepareForDataAccess()
        {
            if (Document == null || Document._Connection != null)
                return;
            string dataFile = Get<string>("DataFile");
            if (string.IsNullOrWhiteSpace(dataFile))
                return;
            try
            {
                Document.Connection = Database.OpenConnection(Engine.SdkLicense?.Key, SessionCreateParams.ApplicationFile,
                    SessionCreateParams.EditProfileFile, dataFile);
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine("No data connection for the document: " + exception.Message);
            }
        }

        internal void SendSheetToOutputStacker() { SendSheetTo(Stacker.Output); }

        internal void SendSheetToPrimarySelectStacker() { SendSheetTo(Stacker.PrimarySelect); }

        internal void SendSheetToSecondarySelectStacker() { SendSheetTo(Stacker.SecondarySelect); }

        private void SendSheetTo(Stacker stacker)
        {
            if (Sheet == null)
                throw new InvalidOperationException(@"Invalid call context.");
            Sheet.Stacker = stacker;
            Call("SetStacker", (int)stacker);
        }

        internal void SetTransportPrinterString(string printString)
        {
            if (Sheet != null)
                Sheet.PrintString = printString ?? string.Empty;
            Call("SetPrintString", printString ?? string.Empty);
        }

        internal void RejectDocument()
        {
            Call("RejectDocument");
        }

        internal void CancelDocument()
        {
            Call("CancelDocument");
        }

        internal void EndSession(string eventName, string message)
        {
            Call("EndSession", eventName, message);
        }

        internal void RaiseUserError(string eventName, ScanError error)
        {
            ScanErrors.Add(error);
            Call("RaiseScanError", eventName, error.Message, error.RecoveryInstructions);
        }

        /// <summary>Builds the errors the engine reports (a user extension's own error is kept as raised).</summary>
        internal void ReadScanErrors(ScanErrorFactory factory)
        {
            var code = (ScanErrorCode)Get<int>("ErrorCode");
            if (code == 0 || code == ScanErrorCode.UserError)
                return;
            string kernelMessage = Get<string>("KernelMessage") ?? string.Empty;
            ScanErrors.Add(factory.MakeScanError(code, kernelMessage));
        }

        /// <summary>The ways out of an error the dialog offers, each with its resource label and tooltip.</summary>
        internal void CreateScanErrorActions(ScanEngine engine)
        {
            var ui = new ScanToolsLink.ScanErrorActionUIResources();
            ScanErrorActions.Clear();
            ScanErrorActions.Add(new ScanErrorAction("ResumeScanning", () => engine.ResolveScanError("ResumeScanning"), ui.ResumeScanning, ui.TooltipResumeScanning));
            ScanErrorActions.Add(new ScanErrorAction("RescanSheet", () => engine.ResolveScanError("RescanSheet"), ui.RescanSheet, ui.TooltipRescanSheet));
            ScanErrorActions.Add(new ScanErrorAction("CancelDocument", () => engine.ResolveScanError("CancelDocument"), ui.CancelDocument, ui.TooltipCancelDocument));
            ScanErrorActions.Add(new ScanErrorAction(EndSessionAction, () => engine.ResolveScanError(EndSessionAction), ui.EndSession, ui.TooltipEndSession));
        }

        internal void ResolveScanError(string action)
        {
            Call("ResolveScanError", action);
        }

        /// <summary>The button a ScannerButtonPressed event reports.</summary>
        internal static ScanToolsPrismaLink.ScannerButton PressedButton(object comArgs)
        {
            return (ScanToolsPrismaLink.ScannerButton)ComDispatch.Get<int>(comArgs, "Button");
        }

        internal void VisualizeReadLevels(bool displayReadLevels, IntPtr windowHandle)
        {
            _DisplayReadLevels = displayReadLevels;
            _ReadLevelsWindow = windowHandle;
        }

        /// <summary>The engine's message for the host, and the exception that ended the session, if any.</summary>
        internal InternalScanResult GetScanResultForServerMessage()
        {
            var result = new InternalScanResult(Get<string>("Message") ?? string.Empty);
            string error = Get<string>("Error");
            if (!string.IsNullOrWhiteSpace(error))
                result.scanException = new RuntimeException(error);
            return result;
        }

        private T Get<T>(string name)
        {
            return ComDispatch.Get<T>(_ComArgs, name);
        }

        private void Call(string name, params object[] values)
        {
            ComDispatch.Call(_ComArgs, name, values);
        }

        public void Dispose()
        {
            Sheet?.Dispose();
            Sheet = null;
            Document?.Dispose();
            Document = null;
            Context.Dispose();
        }
    }
}
