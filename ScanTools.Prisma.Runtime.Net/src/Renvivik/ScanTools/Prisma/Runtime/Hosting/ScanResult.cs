using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime.Hosting
{
    /// <summary>
    /// Provides scan results.
    /// </summary>
    public class ScanResult
    {
        internal DatabaseCreator _Db;
        internal string _Message;
        internal object _UserData;

        /// <summary>
        /// Gets the results as a Database object, if available.  If a user extension 
        /// was invoked and its results are available, those results are returned.
        /// Or, the database pertaining to the scanned data is available.
        /// </summary>
        public Database Database
        {
            get
            {
                // No creator means no database was produced for this scan, so callers must handle
                // null.
                if (null == _Db)
                    return null;

                // Each read of this property opens a fresh Database; the caller owns and must
                // dispose each one, and should cache it rather than read the property repeatedly.
                return _Db.Do();
            }
        }

        /// <summary>
        /// Gets a message, typically reflective of the latest user selection.
        /// </summary>
        public string Message
        {
            get
            {
                return _Message;
            }
        }

        /// <summary>
        /// Gets or sets a variable used to share an object between calls to 
        /// the ScanLoop method OpenForScanning and Scan.  This user data is often
        /// reset at the close of scanning, but can be maintained if desired.
        /// </summary>
        public object UserData
        {
            get { return _UserData; }
            internal set { _UserData = value; }
        }

        /// <summary>
        /// Message starts as an empty string rather than null; UserData starts null.
        /// </summary>
        internal ScanResult()
        {
            _Message = string.Empty;
            _UserData = null;
        }

        internal ScanResult(string message)
        {
            _Message = message;
            _UserData = null;
        }
    }
}
