/*
 * Carries the engine's scanner-search event data to handlers and can build a Scanner from it. With
 * createScanner set and data reporting Found, the constructor reads the model, display name and
 * hardware flags from the data by member name. The internal ActiveScanner setter disposes the
 * scanner it replaces. Disposing the args leaves the current scanner alone, so ScanEngine can keep
 * that scanner after the args are gone.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime.Hosting
{
#pragma warning disable 1591

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ScannerSearchEventArgs : EventArgs, IDisposable
{
        private ScannerSearchEventId _EventId;
        private Scanner _ActiveScanner;

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal ScannerSearchEventId EventId
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            get
            {
                return _EventId;
            }
            set
            {
                _EventId = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected IntPtr args;

        /// <summary>
        /// The engine's search event data; with createScanner, the scanner it reports (ScannerFound)
        /// becomes ActiveScanner. The data object is read by member name, as a dispatch interface is.
        /// </summary>
        internal ScannerSearchEventArgs(object comArgs, [MarshalAs(UnmanagedType.U1)] bool createScanner)
        {
            // No scanner is built when createScanner is false, when the data is null, or when
            // Found reads false; ActiveScanner then starts as null.
            if (createScanner && comArgs != null && ComDispatch.Get<bool>(comArgs, "Found"))
            {
                _ActiveScanner = new Scanner((ScannerModel)ComDispatch.Get<int>(comArgs, "Model"), ComDispatch.Get<string>(comArgs, "DisplayName"),
                    ComDispatch.Get<bool>(comArgs, "HasPrinter"), ComDispatch.Get<bool>(comArgs, "HasSelectStacker"),
                    ComDispatch.Get<bool>(comArgs, "HasSecondarySelectStacker"), ComDispatch.Get<bool>(comArgs, "HasBarcodeReader"));
            }
        }

    void Dispose_EventArgsBases()
    {
    }

    public Scanner ActiveScanner
    {
        get { return _ActiveScanner; }

        // The previous scanner is disposed before the new value is stored, so the args hold at
        // most one live scanner. Setting null disposes the current one.
        internal set
        {
            var oldValue = _ActiveScanner;
            if (oldValue != null)
            {
                oldValue.Dispose();
            }

            _ActiveScanner = value;
        }
    }

        /// <summary>
        /// Dispose_EventArgsBases has an empty body, so disposing releases nothing, not even
        /// ActiveScanner.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Dispose_EventArgsBases();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

#pragma warning restore 1591

}
