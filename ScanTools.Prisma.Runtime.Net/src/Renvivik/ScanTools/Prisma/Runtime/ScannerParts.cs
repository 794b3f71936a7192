using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Renvivik.ScanTools.Prisma.ApplicationDefinition;

namespace Renvivik.ScanTools.Prisma.Runtime
{
    /// <summary>
    /// This structure is used to assign feature properties for Disabled.
    /// </summary>
    [DebuggerDisplay("IsPresent={IsPresent}, Disabled={Disabled}")]
    public struct Feature
    {
        private string _Name;
        private bool? _IsPresent;

        /// <summary>
        /// Gets or sets a value indicating whether or not the feature is considered unavailable.
        /// </summary>
        [DefaultValue("true")]
        public bool Disabled;

        /// <summary>
        /// A bool cast to bool? always has a value here, so IsPresent is known only when this
        /// overload is used.
        /// </summary>
        internal Feature(string name, [MarshalAs(UnmanagedType.U1)] bool isPresent, [MarshalAs(UnmanagedType.U1)] bool isDisabled)
        {
            _Name = name;
            bool? retisPresent = isPresent;
            _IsPresent = retisPresent;
            // Validation is impossible because the features list is empty prior
            // to a connection with the transport's API dispatcher.
            Disabled = isDisabled;
        }
        /// <summary>
        /// This overload leaves IsPresent null, meaning presence is not yet known.
        /// </summary>
        internal Feature(string name, [MarshalAs(UnmanagedType.U1)] bool isDisabled)
        {
            _Name = name;
            // Validation is impossible because the features list is empty prior
            // to a connection with the transport's API dispatcher.
            Disabled = isDisabled;
        }

        public override string ToString()
        {
            // A default struct has a null name and prints as Unknown.
            if (string.IsNullOrWhiteSpace(_Name))
                return "Unknown";
            return string.Format("{0} Present {1}, Disabled {2}", _Name, _IsPresent, Disabled);
        }
        public bool? IsPresent
        {
            get { return _IsPresent; }
            internal set { _IsPresent = value; }
        }
    }

    /// <summary>
    /// This structure is used to assign printer component properties for Disabled and Pitch.
    /// </summary>
    [DebuggerDisplay("IsPresent={IsPresent}, Disabled={Disabled}, CanPrint={CanPrint}, Pitch={Pitch}")]
    public struct TransportPrinter
    {
        /// <summary>
        /// Lower boundary value of Pitch property.
        /// </summary>
        public static readonly int PitchMin = 5;
        /// <summary>
        /// Upper boundary value of Pitch property.
        /// </summary>
        public static readonly int PitchMax = 20;

        internal bool ClientIsUsingMe;
        internal bool CanChange;
        internal bool Changed;
        private string _Name;
        private bool? _IsPresent;
        private int _Pitch;
        [DefaultValue("true")]
        internal bool _Disabled;

        /// <summary>
        /// Gets or sets the letter size spacing, in characters, between prints.
        /// Five is the minimum with respect to other losses of resolution.
        /// </summary>
        [DefaultValue("8")]
        public int Pitch
        {
            get { return _Pitch; }
            set
            {
                // Accepts 5 through 20 inclusive; for example 4 or 21 throws and leaves the
                // current pitch unchanged.
                if (value >= PitchMin && value <= PitchMax)
                    _Pitch = value;
                else
                    throw new ArgumentOutOfRangeException("value", value, string.Format("Must be between {0} and {1}.", PitchMin, PitchMax));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the printer can print.
        /// </summary>
        [DefaultValue(false)]
        public bool CanPrint
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Disabled always wins. Otherwise an unknown presence (null) counts as able to
                // print, so only a known absence blocks printing.
                if (_Disabled)
                    return false;
                return (!_IsPresent.HasValue || _IsPresent.Value);
            }
        }

        internal TransportPrinter([MarshalAs(UnmanagedType.U1)] bool isPresent, [MarshalAs(UnmanagedType.U1)] bool isDisabled)
        {
            // CanChange starts true so the host may set Disabled before scanning; once it is
            // false, the Disabled setter throws.
            CanChange = true;
            // This first assignment is overwritten below by isDisabled.
            _Disabled = true;
            _Pitch = 8;
            _Name = "Transport Printer";
            bool? retisPresent = isPresent;
            _IsPresent = retisPresent;
            _Disabled = isDisabled;
        }

        /// <summary>
        /// IsPresent stays null here, which CanPrint treats as present.
        /// </summary>
        internal TransportPrinter([MarshalAs(UnmanagedType.U1)] bool isDisabled)
        {
            CanChange = true;
            _Pitch = 8;
            _Name = "Transport Printer";
            _Disabled = isDisabled;
        }

        public override string ToString()
        {
            if (string.IsNullOrWhiteSpace(_Name))
                return "Unknown";
            return string.Format("{0} Present {1}, Disabled {2}, CanPrint {3}, Pitch {4}", _Name, _IsPresent, _Disabled, CanPrint, _Pitch);
        }
        /// <summary>
        /// Gets or sets a value indicating whether to disable the printer on a model that otherwise 
        /// indicates it has a printer present.
        /// </summary>
        public bool Disabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return _Disabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // The setter fails instead of silently ignoring the change when changes are
                // locked.
                if (!CanChange)
                    throw new InvalidOperationException("Cannot be changed at an event. Set this prior to calling Scan method or in the constructor of a user extension.");

                _Disabled = value;
                // Changed and ClientIsUsingMe are set even when the new value equals the old one.
                Changed = true;
                ClientIsUsingMe = true;
            }
        }
        public bool? IsPresent
        {
            get { return _IsPresent; }
            internal set { _IsPresent = value; }
        }
    }

    /// <summary>
    /// Hide this class until it is considered functional.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DebuggerDisplay("IsPresent={IsPresent}, Disabled={Disabled}")]
    public struct ExternalBarcodeReader
    {
        private string _Name;
        private bool? _IsPresent;

        internal int _ComPort, _BCRDelay1, _BCRDelay2;

        /// <summary>
        /// Gets or sets a value indicating whether or not to use the barcode reader.
        /// </summary>
        [DefaultValue("true")]
        public bool Disabled;

        public int ComPort
        {
            get { return _ComPort; }
            set { _ComPort = value; }
        }

        public int BCRDelay1
        {
            get { return _BCRDelay1; }
            set { _BCRDelay1 = value; }
        }

        public int BCRDelay2
        {
            get { return _BCRDelay2; }
            set { _BCRDelay2 = value; }
        }

        internal ExternalBarcodeReader(string name, [MarshalAs(UnmanagedType.U1)] bool isPresent, [MarshalAs(UnmanagedType.U1)] bool isDisabled)
        {
            // Defaults are COM port 1 with delays of 180 and 40; the setters below accept any int
            // without range checks.
            _ComPort = 1;
            _BCRDelay1 = 180;
            _BCRDelay2 = 40;
            _Name = name;
            bool? retisPresent = isPresent;
            _IsPresent = retisPresent;
            Disabled = isDisabled;
        }
        internal ExternalBarcodeReader(string name, [MarshalAs(UnmanagedType.U1)] bool isDisabled)
        {
            _ComPort = 1;
            _BCRDelay1 = 180;
            _BCRDelay2 = 40;
            _Name = name;
            Disabled = isDisabled;
        }
        public override string ToString()
        {
            if (string.IsNullOrWhiteSpace(_Name))
                return "Unknown";
            return string.Format("{0} Present {1}, Disabled {2}", _Name, _IsPresent, Disabled);
        }
        public bool? IsPresent
        {
            get { return _IsPresent; }
            internal set { _IsPresent = value; }
        }
    }

    /// <summary>
    /// This structure is used to assign FlexStacker properties for Disabled, SwitchMode and SwitchCount.
    /// </summary>
    [DebuggerDisplay("IsPresent={IsPresent}, Disabled={Disabled}")]
    public struct FlexStacker
    {
        /// <summary>
        /// Lower boundary value of SwitchCount property.
        /// </summary>
        public static readonly int FlexStackRangeMinimum = 1;
        /// <summary>
        /// Upper boundary value of SwitchCount property.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use FlexStackRangeMaximumDocumentCount or FlexStackRangeMaximumSheetCount as appropriate.")]
        public static readonly int FlexStackRangeMaximum = 9999;
        /// <summary>
        /// Upper boundary value of SwitchCount property but only when SwitchMode is set to 
        /// DocumentCount or DocumentCountReady.
        /// </summary>
        public static readonly int FlexStackRangeMaximumDocumentCount = 750;
        /// <summary>
        /// Upper boundary value of SwitchCount property.
        /// </summary>
        public static readonly int FlexStackRangeMaximumSheetCount = 9999;

        private string _Name;
        private bool? _IsPresent;

        [DefaultValue("true")]
        internal bool Disabled;
        internal FlexStackerSwitchMode _SwitchMode;

        /// <summary>
        /// Gets or sets the flex-stacker switching mode.
        /// Use HopperSwitchMode.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use HopperSwitchMode")]
        public FlexStackerSwitchMode SwitchMode;

        /// <summary>
        /// Only _SwitchCount is given an explicit start value of 1 (the minimum); the switch mode
        /// keeps its default.
        /// </summary>
        internal int _SwitchCount;

        internal FlexStacker(string name, [MarshalAs(UnmanagedType.U1)] bool isPresent, [MarshalAs(UnmanagedType.U1)] bool isDisabled)
        {
            _SwitchCount = 1;
            _Name = name;
            bool? retisPresent = isPresent;
            _IsPresent = retisPresent;
            Disabled = isDisabled;
        }

        internal FlexStacker(string name, [MarshalAs(UnmanagedType.U1)] bool isDisabled)
        {
            _SwitchCount = 1;
            _Name = name;
            Disabled = isDisabled;
        }

        public override string ToString()
        {
            if (string.IsNullOrWhiteSpace(_Name))
                return "Unknown";
            return string.Format("{0} Present {1}, Disabled {2}, HopperSwitchMode {3}, SwitchCount {4}", _Name, _IsPresent, Disabled, HopperSwitchMode, SwitchCount);
        }
        /// <summary>
        /// Gets or sets the count series to know when to switch.
        /// </summary>
        public FlexStackerSwitchMode HopperSwitchMode
        {
            get
            {
                return SwitchMode;
            }
            set
            {
                // The public SwitchMode field is the real storage; _SwitchMode is not read by this
                // property.
                SwitchMode = value;
                // Clamp the switch count to a controlled range now.
                if (value == FlexStackerSwitchMode.DocumentCount || value == FlexStackerSwitchMode.DocumentCountReady)
                {
                    // Entering a document-count mode lowers the count to at most 750, e.g. 2000
                    // becomes 750 and 300 stays 300. Leaving such a mode does not raise it again.
                    int count = (_SwitchCount < FlexStackRangeMaximumDocumentCount)
                        ? _SwitchCount : FlexStackRangeMaximumDocumentCount;
                    SwitchCount = count;
                }
            }
        }

        /// <summary>
        /// Gets or sets the document count or sheet count to know when to switch.
        /// </summary>
        public int SwitchCount
        {
            get { return _SwitchCount; }
            set
            {
                // The allowed maximum depends on the current mode, so set HopperSwitchMode before
                // SwitchCount; for example, 800 is valid in sheet mode but throws in a
                // document-count mode.
                bool documentCountRange = (SwitchMode == FlexStackerSwitchMode.DocumentCount ||
                    SwitchMode == FlexStackerSwitchMode.DocumentCountReady);
                var n = documentCountRange ? FlexStackRangeMaximumDocumentCount
                    : FlexStackRangeMaximumSheetCount;
                if (value >= FlexStackRangeMinimum && value <= n)
                    _SwitchCount = value;
                else
                    throw new ArgumentOutOfRangeException("value", value, string.Format("Must be between {0} and {1}.", FlexStackRangeMinimum, n));
            }
        }
        public bool? IsPresent
        {
            get { return _IsPresent; }
            internal set { _IsPresent = value; }
        }
    }
}
