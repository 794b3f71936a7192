using System;
using System.ComponentModel;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>An error inside the runtime itself, as opposed to one in the caller's use of it.</summary>
    [Serializable]
    public sealed class InternalException : Exception
    {
        internal InternalException(string message) : base(message) { }

        internal InternalException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>The read level of one bubble: 0-15 from the scanner, NotBuilt where the form has none.</summary>
    public struct Mark
    {
        public readonly byte Value;

        internal Mark(byte value)
        {
            Value = value;
        }

        public MarkLevel Level { get { return Value <= (byte)MarkLevel.F ? (MarkLevel)Value : MarkLevel.NotBuilt; } }

        public override string ToString() { return Level == MarkLevel.NotBuilt ? "-" : Value.ToString("X"); }
    }

    /// <summary>A point on the sheet image (timing marks, bubble offsets).</summary>
    public struct Location
    {
        public int X;
        public int Y;

        public Location(int x, int y)
        {
            X = x;
            Y = y;
        }

        public override string ToString() { return string.Format("({0}, {1})", X, Y); }
    }

    /// <summary>The captured image of a sheet: the extent of each side in buffer pixels.</summary>
    public sealed class ImageBuffer
    {
        internal Region _Front;
        internal Region _Back;

        internal ImageBuffer(Region front, Region back)
        {
            _Front = front;
            _Back = back;
        }
    }

    /// <summary>A button on the scanner; Press is raised when the operator presses it.</summary>
    public sealed class ScannerButton
    {
        public event EventHandler Press;

        /// <summary>True when a handler took the press.</summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool RaiseButtonPress(ScanToolsPrismaLink.ScannerButton buttonId)
        {
            EventHandler handlers = Press;
            if (handlers == null)
                return false;
            handlers(this, EventArgs.Empty);
            return true;
        }
    }

    /// <summary>Where and how long to look for a scanner.</summary>
    public sealed class ScannerSearchHints
    {
        public static readonly ScannerSearchHints DefaultSearchSettings = new ScannerSearchHints();
    }

    /// <summary>The SDK licence the host was started with (the key its assembly carries).</summary>
    public sealed class SdkLicense
    {
        public readonly string Key;

        private SdkLicense(string key)
        {
            Key = key;
        }

        /// <summary>Asks the licence decoder for the key; a key it refuses throws, and there is no other way in.</summary>
        internal static SdkLicense Validate(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
                throw new InvalidOperationException("The assembly carries no SDK licence key (SdkLicenseKeyAttribute).");
            if (!CaldeviaGen.LicenseDecoder.Decode(key))
                throw new InvalidOperationException(string.Format("The SDK licence key '{0}' is not valid.", key));
            return new SdkLicense(key);
        }
    }

    /// <summary>The scanned data of a session, read through the SDK's OLE DB provider.</summary>
    public sealed class Database : IDisposable
    {
        private readonly string _License;
        private OleDbConnection _Connection;

        internal Database(string license)
        {
            _License = license;
        }

        internal void Open(string appFile, string editProfileFile, string dataFile)
        {
            if (!File.Exists(appFile)) throw new FileNotFoundException("Application file not found.", appFile);
            if (!File.Exists(dataFile)) throw new FileNotFoundException("Data file not found.", dataFile);
            _Connection = OpenConnection(_License, appFile, editProfileFile, dataFile);
        }

        /// <summary>An open connection to a session's data file through the SDK's OLE DB provider.</summary>
        internal static OleDbConnection OpenConnection(string license, string appFile, string editProfileFile, string dataFile)
        {
            var builder = new OleDbConnectionStringBuilder();
            builder.Provider = "Renvivik.Prisma.Oledb";
            builder["App File"] = appFile;
            builder["Data File"] = dataFile;
            if (!string.IsNullOrWhiteSpace(editProfileFile))
                builder["Edit Profile File"] = editProfileFile;
            builder["License"] = license;
            var connection = new OleDbConnection(builder.ConnectionString);
            try
            {
                connection.Open();
            }
            catch (Exception)
            {
                connection.Dispose();
                throw;
            }
            return connection;
        }

        public void Dispose()
        {
            _Connection?.Dispose();
            _Connection = null;
        }
    }

    /// <summary>Base of the scan and transform contexts: how the session's data file is written.</summary>
    public abstract class ContextBase : IDisposable
    {
        internal DataFileOption _DataFileOption = DataFileOption.Replace;
        internal int _StartingSerialNumber = 1;

        public DataFileOption DataFileOption { get { return _DataFileOption; } }

        public int StartingSerialNumber { get { return _StartingSerialNumber; } }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>Data of a transform event.</summary>
    public sealed class TransformEventArgs : EventArgs
    {
        public TransformEventId EventId { get; internal set; }
    }

    /// <summary>Data of an edit event.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class EditEventArgs : EventArgs
    {
        public EditEventId EventId { get; internal set; }
    }

    /// <summary>The engine that transforms a session's data; holds its event data between sessions.</summary>
    public sealed class TransformEngine : IDisposable
    {
        internal TransformEventArgs _TransformEventArgs;

        internal void ReleaseEventArgs()
        {
            _TransformEventArgs = null;
        }

        public void Dispose()
        {
            ReleaseEventArgs();
        }
    }
}

namespace Renvivik.ScanTools.Prisma.Runtime.Hosting
{
    /// <summary>A failure the runtime reports to its host, such as a session ended by an exception.</summary>
    [Serializable]
    public sealed class RuntimeException : Exception
    {
        internal RuntimeException(string message) : base(message) { }

        internal RuntimeException(string message, Exception innerException) : base(message, innerException) { }
    }

    /// <summary>The files a session scans with: the application and, optionally, its profiles.</summary>
    [System.Runtime.Serialization.DataContract]
    public sealed class SessionCreateParams
    {
        [System.Runtime.Serialization.DataMember]
        public string ApplicationFile { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ScoreProfileFile { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string EditProfileFile { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string ConversionProfileFile { get; set; }
    }

    /// <summary>The result of a scan while it runs: the exception that ended it, if any.</summary>
    internal sealed class InternalScanResult : ScanResult
    {
        internal Exception scanException;

        internal InternalScanResult() { }

        internal InternalScanResult(string message) : base(message) { }
    }
}
