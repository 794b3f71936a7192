using System;
using System.Data.OleDb;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// Data of the score events: the document being scored and the session's connection to its data.
    /// The engine's event arguments object is read by member name (ComDispatch).
    /// </summary>
    public sealed class ScoreEventArgs : EventArgs, IDisposable
    {
        private readonly object _ComArgs;
        private OleDbConnection _Connection;

        internal unsafe IDocumentContext* DocumentContext;

        public ScoreEventId EventId { get; internal set; }

        /// <summary>The document being scored; null outside DocEntry .. DocExit.</summary>
        public ScannedDocument Document { get; private set; }

        internal ScoreEventArgs(object comArgs)
        {
            _ComArgs = comArgs;
        }

        private string Get(string name)
        {
            return ComDispatch.Get<string>(_ComArgs, name);
        }

        internal void OpenClipFile()
        {
        }

        /// <summary>Opens the connection to the session's data file (where the OLE DB provider can be had).</summary>
        internal void OpenConnection()
        {
            string dataFile = Get("DataFile");
            if (_Connection == null && !string.IsNullOrWhiteSpace(dataFile))
                _Connection = Database.OpenConnection(Engine.SdkLicense?.Key, Get("ApplicationFile"), null, dataFile);
        }

        internal void CloseConnection()
        {
            _Connection?.Dispose();
            _Connection = null;
        }

        /// <summary>Opens the document the engine is scoring, on the session's connection.</summary>
        internal void Open()
        {
            Document = new ScannedDocument(IntPtr.Zero);
            Document.Connection = _Connection;
        }

        internal void Close()
        {
            if (Document != null)
                Document.Connection = null;
            Document?.Dispose();
            Document = null;
        }

        public void Dispose()
        {
            Close();
            CloseConnection();
        }
    }
}
