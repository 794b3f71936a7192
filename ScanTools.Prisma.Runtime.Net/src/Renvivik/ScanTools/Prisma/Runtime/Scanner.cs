/*
 * Describes one scanner the engine works with: its model, its display name, capability flags taken
 * from the model's ScannerInfo, and Feature objects for its printer, stackers, barcode reader and
 * prepick. It routes hardware button presses from the link layer to one of two ScannerButton
 * objects. It also offers checks that throw InvalidOperationException when a stacker cannot be
 * driven directly because it is missing, disabled or folded into the FlexStacker. Disposing
 * releases the serial port it holds.
 */
using ScanToolsPrismaLink;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    [DebuggerDisplay("{ToString()}")]
    public sealed class Scanner : IDisposable
    {
        /// <summary>
        /// Image source that Status reads from; assigned through the internal Link property.
        /// </summary>
        private ImageSource _Link;

        private ScannerButton _Button1;
        private ScannerButton _Button2;

        #region publicfields

        public FlexStacker FlexStacker;

        public Feature SelectStacker;
        public Feature SecondarySelectStacker;

        [Obsolete("Use TransportPrinter")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Feature Printer;
        public TransportPrinter TransportPrinter;

        public Feature BarcodeReader;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ExternalBarcodeReader ExternalBarcodeReader;

        public Feature Prepick;
        #endregion

        #region privatefields

        internal bool _IsSelfScoreScanner;

        /// <summary>
        /// This flag and the next two are copied from the model's ScannerInfo by the constructor
        /// and read back through the matching public properties.
        /// </summary>
        internal bool _RequiresManualFeed;

        internal bool _ImageCapable;

        internal bool _DualStreamCapable;

        internal bool _AboutCapable;
        #endregion

        public readonly ScannerModel Model;

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal readonly Scanner.State ConnectionState;
        /// <summary>
        /// Returned by ToString, and so shown in the debugger through DebuggerDisplay.
        /// </summary>
        internal string _DisplayName;
        internal System.IO.Ports.SerialPort _SerialPort;
        internal System.IO.Ports.SerialPort _BarcodePort;
        internal ImageSource Link
        {
            get
            {
                return this._Link;
            }
            set
            {
                this._Link = value;
            }
        }


        /// <summary>
        /// The scanner the engine found: its model's abilities (ScannerInfo), its display name and which
        /// features it has. Features start disabled; the host enables them before scanning.
        /// </summary>
        internal Scanner(ScannerModel model, string displayName, [MarshalAs(UnmanagedType.U1)] bool hasPrinter,
            [MarshalAs(UnmanagedType.U1)] bool hasSelectStacker, [MarshalAs(UnmanagedType.U1)] bool hasSecondarySelectStacker,
            [MarshalAs(UnmanagedType.U1)] bool hasBarcodeReader)
        {
            // The model's ScannerInfo supplies the default name and the capability flags set
            // below.
            var info = new ScannerInfo(model);
            Model = model;
            ConnectionState = State.Configured;
            // A null, empty or blank displayName falls back to the model's name, so "  " gives
            // info.Name.
            _DisplayName = string.IsNullOrWhiteSpace(displayName) ? info.Name : displayName;
            _ImageCapable = info.ImageCapable;
            _DualStreamCapable = info.DualStreamCapable;
            _RequiresManualFeed = info.RequiresManualFeed;
            // TransportPrinter and the obsolete Printer feature are both built from hasPrinter, so
            // the two report the same presence.
            TransportPrinter = new TransportPrinter(hasPrinter, true);
#pragma warning disable 618
            Printer = new Feature("Printer", hasPrinter, false);
#pragma warning restore 618
            SelectStacker = new Feature("Select Stacker", hasSelectStacker, true);
            SecondarySelectStacker = new Feature("Secondary Select Stacker", hasSecondarySelectStacker, true);
            BarcodeReader = new Feature("Barcode Reader", hasBarcodeReader, true);
            // FlexStacker presence comes from the model's ScannerInfo, not from a constructor
            // argument.
            FlexStacker = new FlexStacker("FlexStacker", info.SupportsFlexStacker, true);
            // Prepick uses the two-argument Feature constructor, unlike the other features.
            Prepick = new Feature("Prepick", true);
            _Button1 = new ScannerButton();
            _Button2 = new ScannerButton();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string Status()
        {
            return this._Link.Status();
        }

        /// <summary>
        /// Builds a new list on each call with 14 entries, one ScannerInfo per model, starting with
        /// ScannerModel.Default.
        /// </summary>
        public static IList<ScannerInfo> EnumerateSupportedScanners()
        {
            List<ScannerInfo> scanners = new List<ScannerInfo>();
            scanners.Add(new ScannerInfo(ScannerModel.Default));
            scanners.Add(new ScannerInfo(ScannerModel.iNSIGHT700c));
            scanners.Add(new ScannerInfo(ScannerModel.iNSIGHT4ES));
            scanners.Add(new ScannerInfo(ScannerModel.iNSIGHT4));
            scanners.Add(new ScannerInfo(ScannerModel.iNSIGHT4ES_OMR));
            scanners.Add(new ScannerInfo(ScannerModel.iNSIGHT1500c));
            scanners.Add(new ScannerInfo(ScannerModel.iNSIGHT70));
            scanners.Add(new ScannerInfo(ScannerModel.iNSIGHT150));
            scanners.Add(new ScannerInfo(ScannerModel.iNSIGHT1900));
            scanners.Add(new ScannerInfo(ScannerModel.Opscan4));
            scanners.Add(new ScannerInfo(ScannerModel.Opscan6));
            scanners.Add(new ScannerInfo(ScannerModel.Opscan8));
            scanners.Add(new ScannerInfo(ScannerModel.Opscan16));
            scanners.Add(new ScannerInfo(ScannerModel.EzData));
            return scanners;
        }

        /// <summary>
        /// BUTTON_2 and the external barcode trigger both go to Button2, and every other id, such
        /// as BUTTON_1, goes to Button1. The result is whatever that ScannerButton's
        /// RaiseButtonPress returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal bool RaiseButtonPress(ScanToolsPrismaLink.ScannerButton buttonId)
        {
            ScannerButton button = this._Button1;
            if (buttonId != ScanToolsPrismaLink.ScannerButton.BUTTON_2)
            {
                if (buttonId == ScanToolsPrismaLink.ScannerButton.BUTTON_EXTERNAL_BARCODE_TRIGGER)
                {
                    button = this._Button2;
                }
            }
            else
            {
                button = this._Button2;
            }
            return button.RaiseButtonPress(buttonId);
        }


        public ScannerButton Button1
        {
            get
            {
                return this._Button1;
            }
            internal set
            {
                this._Button1 = value;
            }
        }

        public ScannerButton Button2
        {
            get
            {
                return this._Button2;
            }
            internal set
            {
                this._Button2 = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        private void ReleaseSerialPort()
        {
            // The field is set to null after disposal, so a later call finds null and skips
            // Dispose.
            System.IO.Ports.SerialPort serialPort = this._SerialPort;
            if (serialPort != null)
            {
                IDisposable disposable = serialPort;
                disposable.Dispose();
            }
            this._SerialPort = null;
        }

        /// <summary>
        /// Throws only when FlexStacker presence is known and true, its switch mode is anything but
        /// NoSwitch, and the model is one of the two checked here. An unknown (null) presence never
        /// throws.
        /// </summary>
        internal void EnsureOutputStackerAvailability()
        {
            if (this.FlexStacker.IsPresent.HasValue && this.FlexStacker.IsPresent.Value && this.FlexStacker.SwitchMode != FlexStackerSwitchMode.NoSwitch)
            {
                ScannerModel model = this.Model;
                if (model == ScannerModel.iNSIGHT700c || model == ScannerModel.iNSIGHT1900)
                {

                    throw new InvalidOperationException(
                        "The output stackers are configured as a single logical FlexStacker and is unavailable for explicit use.");
                }
            }
        }

        internal void EnsurePrimarySelectStackerAvailability()
        {
            // A null IsPresent means presence is unknown and passes this check; only a known false
            // throws.
            if (this.SelectStacker.IsPresent.HasValue && !this.SelectStacker.IsPresent.Value)
            {                
                throw new InvalidOperationException("There is NO select stacker.");
            }
            // Checked after presence, so a missing stacker reports that it is absent rather than
            // disabled.
            if (this.SelectStacker.Disabled)
            {                
                throw new InvalidOperationException("The select stacker is disabled.");
            }


            // Unlike EnsureOutputStackerAvailability, this rule applies to only one model.
            if (this.FlexStacker.IsPresent.HasValue && this.FlexStacker.IsPresent.Value && this.FlexStacker.SwitchMode != FlexStackerSwitchMode.NoSwitch && this.Model == ScannerModel.iNSIGHT700c)
            {
                  throw new InvalidOperationException(
                      "The primary select stacker is configured as a FlexStacker and is unavailable for explicit use.");
            }
        }

        /// <summary>
        /// Same presence-then-disabled order as the primary check, but with no FlexStacker rule.
        /// </summary>
        internal void EnsureSecondarySelectStackerAvailability()
        {
            if (this.SecondarySelectStacker.IsPresent.HasValue && !this.SecondarySelectStacker.IsPresent.Value)
            {                
                throw new InvalidOperationException("There is NO secondary select stacker.");
            }
            if (this.SecondarySelectStacker.Disabled)
            {
                throw new InvalidOperationException("The secondary select stacker is disabled.");
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int MaxPrintString
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            get
            {
                // A fixed value: neither the model nor any field of the instance changes it.
                return 63;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool IsSelfScoreScanner
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._IsSelfScoreScanner;
            }
        }

        public bool RequiresManualFeed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._RequiresManualFeed;
            }
        }

        public bool ImageCapable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._ImageCapable;
            }
        }

        public bool DualStreamCapable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._DualStreamCapable;
            }
        }

        public bool AboutCapable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this._AboutCapable;
            }
        }


        public sealed override string ToString()
        {
            return this._DisplayName;
        }

        /// <summary>
        /// Null until a port is assigned, and null again after Dispose, which disposes the port and
        /// clears the field.
        /// </summary>
        public System.IO.Ports.SerialPort SerialPort
        {
            get
            {
                return this._SerialPort;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal SerialPort BarcodePort
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Each value is a distinct bit (1, 2, 4).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal enum State
        {
            Configured = 1,
            NotResponding = 2,
            AutoConfigured = 4
        }

        #region Dispose

        /// <summary>
        /// Disposing releases the serial port through ReleaseSerialPort. A second Dispose finds the
        /// field already null and does nothing more.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseSerialPort();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

    }
}
