// Stand-in for the scanning SDK runtime's native engine and host (Renvivik.ScanTools.Prisma.Runtime of
// ScanTools.Prisma.Runtime.Net, 008): 008 cannot be built until its native layer (COM scan engine, SLK
// scanner driver, imaging library) exists, and it replaces this file when it builds. Only the members
// that Sample_User_Extension calls. The engine's events are raised by the native engine for each
// session, sheet and document; with no scanner attached there is no session, so they never fire, and
// the commands that act on the sheet in the scanner's transport fail with a message saying so.
using System;
using System.Collections.Generic;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    public class ScanEngine : IDisposable
    {
        private const string NoSheet = "No sheet is in the scanner's transport: the scanning SDK's native engine is not installed.";

        internal ScanEngine()
        {
        }

        public Scanner ActiveScanner { get; internal set; }

        public event EventHandler<SessionInitEventArgs> SessionInit;
        public event EventHandler<SessionCompleteEventArgs> SessionComplete;
        public event EventHandler<SheetAcquiredEventArgs> SheetAcquired;
        public event EventHandler<SheetPrintAndStackEventArgs> SheetPrintAndStack;
        public event EventHandler<DocCompleteEventArgs> DocComplete;

        /// <summary>Cancels the document of the sheet being processed.</summary>
        public void CancelDocument()
        {
            throw new InvalidOperationException(NoSheet);
        }

        /// <summary>Ends the scan session, showing the message from the named event.</summary>
        public void EndSessionMessage(string eventName, string message)
        {
            throw new InvalidOperationException(NoSheet);
        }

        /// <summary>Stops the transport on the current sheet with a scan error for the operator.</summary>
        public void RaiseScanError(string eventName, string message, string resolution)
        {
            throw new InvalidOperationException(NoSheet);
        }

        /// <summary>Sets the text the transport printer prints on the current sheet.</summary>
        public void SetTransportPrinterString(string printString)
        {
            throw new InvalidOperationException(NoSheet);
        }

        public void SendSheetToOutputStacker()
        {
            throw new InvalidOperationException(NoSheet);
        }

        public void SendSheetToPrimarySelectStacker()
        {
            throw new InvalidOperationException(NoSheet);
        }

        public void Dispose()
        {
        }
    }

    public sealed class Scanner
    {
        public TransportPrinter TransportPrinter { get; } = new TransportPrinter();
        public Feature SelectStacker { get; } = new Feature();
        public Feature BarcodeReader { get; } = new Feature();
    }

    /// <summary>An optional part of the scanner. IsPresent is null when the scanner cannot tell.</summary>
    public class Feature
    {
        public bool? IsPresent { get; internal set; }
        public bool Disabled { get; set; }
    }

    public sealed class TransportPrinter : Feature
    {
        public bool CanPrint
        {
            get { return IsPresent == true && !Disabled; }
        }
    }

    public sealed class Sheet
    {
        public ScannedDocument Document { get; internal set; }
        public string PrintString { get; internal set; }
    }

    public sealed class ScannedDocument
    {
        internal readonly Dictionary<string, string> FieldValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ApplicationDefinition.Document Definition { get; internal set; }
        public string DataRecordInNCSFormat { get; internal set; }

        public string get_FieldValues(string fieldName)
        {
            string value;
            return FieldValues.TryGetValue(fieldName, out value) ? value : null;
        }
    }

    public class SessionInitEventArgs : EventArgs
    {
    }

    public class SessionCompleteEventArgs : EventArgs
    {
    }

    public class SheetAcquiredEventArgs : EventArgs
    {
    }

    public class DocCompleteEventArgs : EventArgs
    {
    }

    public class SheetPrintAndStackEventArgs : EventArgs
    {
        public Sheet Sheet { get; internal set; }
    }
}
