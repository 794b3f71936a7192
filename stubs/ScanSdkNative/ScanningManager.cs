// Stand-in for the scanning SDK's COM scan engine (ScanToolsPrismaLink.ScanningManager), which 008's
// hosted ScanEngine creates by class name and calls by member name. It finds a scanner only when the
// environment variable SCANNER_SHEETS names a sheets file (the line format of stubs/ScannerDevice:
// "type student test judge marks", plus a line "jam" for a sheet that jams), and a session replays that
// file: each sheet is drawn as a form image (a bubble filled for each mark: A-J or a digit 0-9 on the
// question's track) and put in the SLK driver stand-in, and the IScanEvents sequence is raised into the
// subscriber (SessionInit; per sheet SheetInit, SheetAcquired, SheetIdentified, DocInit, SheetResolved,
// SheetPrintAndStack, SheetStacked, SheetComplete, DocComplete; ScanError for a jam; SessionComplete).
// A sheet's document is the application's document named by the line's type (or containing it), else its
// first. The handlers' requests (stacker, print string, cancel/reject the document, end the session,
// raise a scan error, resolve one) come back through the event data object; a session that ends with a
// message or an error reports it through ServerMessageBox before SessionComplete.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Renvivik.ScanTools.SLK;

namespace ScanToolsPrismaLink
{
    internal sealed class ScanningManager
    {
        /// <summary>ScanErrorCode.UserError and ScanErrorCode.Jam of the runtime.</summary>
        private const int UserError = 2000, Jam = 2015;
        private const string EndSession = "EndSession", CancelDocumentAction = "CancelDocument";

        private object _Sink;

        public void Advise(object sink)
        {
            _Sink = sink;
        }

        public void Unadvise(object sink)
        {
            if (ReferenceEquals(_Sink, sink))
                _Sink = null;
        }

        private static string SheetsFile
        {
            get
            {
                string file = Environment.GetEnvironmentVariable("SCANNER_SHEETS");
                return !string.IsNullOrWhiteSpace(file) && File.Exists(file) ? file : null;
            }
        }

        /// <summary>Calls the subscriber's handler; false (and the session ends) when it fails.</summary>
        private bool Raise(string handler, ScanEventData data)
        {
            if (_Sink == null)
                return false;
            try
            {
                _Sink.GetType().InvokeMember(handler, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, _Sink, new object[] { data });
                return true;
            }
            catch (TargetInvocationException e)
            {
                data.Error = (e.InnerException ?? e).Message;
                data.Ended = true;
                return false;
            }
        }

        /// <summary>ScannerSearch, ScannerFound when there is a sheets file (the model asked for, iNSIGHT 4ES for Default), ScannerSearchComplete.</summary>
        public void FindScanner(int model, string portName)
        {
            Raise("_ScannerSearch", new ScanEventData());
            string file = SheetsFile;
            if (file != null)
                Raise("_ScannerFound", new ScanEventData
                {
                    Found = true,
                    Model = model == 0 ? 7 : model,
                    DisplayName = "Scanner stand-in (" + Path.GetFileName(file) + ")",
                    HasPrinter = true,
                    HasSelectStacker = true
                });
            Raise("_ScannerSearchComplete", new ScanEventData());
        }

        public void Scan(string applicationFile, string scoreProfileFile, string editProfileFile, string conversionProfileFile, IntPtr windowHandle, int stopAfterDocumentCount)
        {
            ScanEventData session = new ScanEventData
            {
                ApplicationFile = applicationFile,
                ScoreProfileFile = scoreProfileFile,
                EditProfileFile = editProfileFile,
                ConversionProfileFile = conversionProfileFile
            };
            try
            {
                List<string> documents = new List<string>();
                using (Renvivik.ScanTools.Prisma.ApplicationDefinition.Application application = Renvivik.ScanTools.Prisma.ApplicationDefinition.Application.LoadApplication(applicationFile))
                    foreach (Renvivik.ScanTools.Prisma.ApplicationDefinition.Document document in application.Documents)
                        documents.Add(document.Name);
                string file = SheetsFile;
                if (file == null)
                    throw new InvalidOperationException("No scanner found.");
                if (Raise("_SessionInit", session))
                {
                    int serialNumber = 0, documentCount = 0;
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] fields = line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        if (fields.Length == 1 && fields[0].Equals("jam", StringComparison.OrdinalIgnoreCase))
                            ReportError(session, Jam, "The sheet jammed in the transport.");
                        else if (fields.Length >= 4)
                        {
                            ScanSheet(session, fields, ++serialNumber, documents);
                            documentCount++;
                        }
                        if (session.Ended || (stopAfterDocumentCount > 0 && documentCount >= stopAfterDocumentCount))
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                session.Error = e.Message;
            }
            session.ErrorCode = 0;
            if (!string.IsNullOrEmpty(session.Message) || !string.IsNullOrEmpty(session.Error))
                Raise("_ServerMessageBox", session);
            Raise("_SessionComplete", session);
        }

        /// <summary>Raises the scan error; the handlers resolve it (an unresolved or EndSession one ends the session).</summary>
        private void ReportError(ScanEventData session, int code, string message)
        {
            session.ErrorCode = code;
            session.KernelMessage = message;
            session.Resolution = null;
            if (Raise("_ScanError", session))
            {
                if (session.Resolution == null || session.Resolution == EndSession)
                    session.Ended = true;
                else
                    Raise("_ScanErrorResolved", session);
                if (session.Resolution == CancelDocumentAction)
                    session.Canceled = true;
            }
            session.ErrorCode = 0;
            session.KernelMessage = null;
        }

        /// <summary>Raises one event of the sheet, then the scan error a handler raised; false when the sheet stops there.</summary>
        private bool Step(ScanEventData session, string handler)
        {
            if (!Raise(handler, session))
                return false;
            if (session.UserErrorMessage != null)
            {
                string message = session.UserErrorMessage;
                session.UserErrorMessage = null;
                ReportError(session, UserError, message);
            }
            return !session.Ended && !session.Canceled;
        }

        private unsafe void ScanSheet(ScanEventData session, string[] fields, int serialNumber, List<string> documents)
        {
            string[] marks = fields.Length > 4 ? fields[4].Split(',') : new string[0];
            int tracks = Math.Max(fields[0].Equals("objective", StringComparison.OrdinalIgnoreCase) ? 50 : 20, marks.Length);
            Driver.LoadSheet(Driver.DrawSide(tracks, (track, cell) => track <= marks.Length && Cell(marks[track - 1]) == cell ? 15 : 0), null, null, null, string.Empty, 4);
            // the bubbles are read as the sheet is acquired
            Driver.SlkBuildBubbles(1, 1, 1, 1, Driver.Cells, tracks, 0);
            session.BeginSheet(serialNumber, (IntPtr)Driver.Record, DocumentFor(fields[0], documents));
            bool stacked = Step(session, "_SheetInit") && Step(session, "_SheetAcquired") && Step(session, "_SheetIdentified")
                && Step(session, "_DocInit") && Step(session, "_SheetResolved") && Step(session, "_SheetPrintAndStack")
                && Step(session, "_SheetStacked") && Step(session, "_SheetComplete");
            if (session.Canceled)
            {
                Raise("_SheetCancelled", session);
                Raise("_DocCanceled", session);
            }
            else if (stacked)
                Raise(session.Rejected ? "_DocRejected" : "_DocComplete", session);
        }

        /// <summary>The bubble of a mark: A is cell 1, B cell 2, ...; a digit d is cell d + 1; 0 for none.</summary>
        private static int Cell(string mark)
        {
            mark = mark.Trim().ToUpperInvariant();
            if (mark.Length != 1)
                return 0;
            if (mark[0] >= 'A' && mark[0] <= 'J')
                return mark[0] - 'A' + 1;
            return char.IsDigit(mark[0]) ? mark[0] - '0' + 1 : 0;
        }

        private static string DocumentFor(string type, List<string> documents)
        {
            string match = documents.Find(d => d.Equals(type, StringComparison.OrdinalIgnoreCase))
                ?? documents.Find(d => d.IndexOf(type, StringComparison.OrdinalIgnoreCase) >= 0);
            return match ?? (documents.Count > 0 ? documents[0] : type);
        }
    }

    /// <summary>The data of the engine's events (one object for a whole session), and the requests the handlers make.</summary>
    internal sealed class ScanEventData
    {
        public bool Found { get; set; }
        public int Model { get; set; }
        public string DisplayName { get; set; }
        public bool HasPrinter { get; set; }
        public bool HasSelectStacker { get; set; }
        public bool HasSecondarySelectStacker { get; set; }
        public bool HasBarcodeReader { get; set; }

        public string ApplicationFile { get; set; }
        public string ScoreProfileFile { get; set; }
        public string EditProfileFile { get; set; }
        public string ConversionProfileFile { get; set; }
        /// <summary>The stand-in writes no data file.</summary>
        public string DataFile { get; set; }

        public int SerialNumber { get; set; }
        public IntPtr SlkRecord { get; set; }
        public string DocumentName { get; set; }
        public int SheetNumber { get; set; }
        public int Stacker { get; set; }
        public string PrintString { get; set; }
        public int ErrorCode { get; set; }
        public string KernelMessage { get; set; }
        public int Button { get; set; }
        public string Message { get; set; }
        public string Error { get; set; }

        internal bool Ended, Canceled, Rejected;
        internal string UserErrorMessage, Resolution;

        internal void BeginSheet(int serialNumber, IntPtr slkRecord, string documentName)
        {
            SerialNumber = serialNumber;
            SlkRecord = slkRecord;
            DocumentName = documentName;
            SheetNumber = 1;
            Stacker = 0;
            PrintString = string.Empty;
            Canceled = Rejected = false;
        }

        public void SetStacker(int stacker) { Stacker = stacker; }

        public void SetPrintString(string printString) { PrintString = printString; }

        public void RejectDocument() { Rejected = true; }

        public void CancelDocument() { Canceled = true; }

        public void EndSession(string eventName, string message)
        {
            Message = message;
            Ended = true;
        }

        public void RaiseScanError(string eventName, string message, string recoveryInstructions)
        {
            UserErrorMessage = message ?? string.Empty;
        }

        public void ResolveScanError(string action)
        {
            Resolution = action;
        }
    }
}
