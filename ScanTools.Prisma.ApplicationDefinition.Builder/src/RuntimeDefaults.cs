/*
 * Gives application definitions a fluent way to set runtime defaults: each method checks its
 * argument, writes into the model's RuntimeDefaults taken from the Application at construction,
 * and returns its own builder so calls can be chained. Scan hands a ScanningOptions to a caller's
 * callback, and its Controls and OutputAndActions pass the same underlying object on, so the
 * nested builders edit one shared settings object and a later write replaces an earlier one. Some
 * checks read settings written earlier: StartingBatchData rejects a serial number other than 1
 * while the output mode is Append, so OutputMode should be called first.
 */
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System;
using System.IO;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    /// <summary>
    /// Inside this namespace the bare name RuntimeDefaults binds to this class, which is why the
    /// model type is always written with the ApplicationDefinition prefix.
    /// </summary>
    public sealed class RuntimeDefaults
    {
        private ApplicationDefinition.Application App;
        private ApplicationDefinition.RuntimeDefaults Underlying;

        /// <summary>
        /// Internal, so only code in this assembly creates the builder; app.RuntimeDefaults is read
        /// once here and kept as the object every setter writes to.
        /// </summary>
        internal RuntimeDefaults(ApplicationDefinition.Application app)
        {
            App = app;
            Underlying = app.RuntimeDefaults;
        }

        public RuntimeDefaults DataFile(string file)
        {
            // Null, empty or whitespace-only names throw ArgumentException; any other value is
            // stored exactly as given.
            if (string.IsNullOrWhiteSpace(file)) throw new ArgumentException("file");
            Underlying.DataFileName = file;
            return this;
        }

        public RuntimeDefaults EditProfile(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("name");
            // A fixed extension is appended: EditProfile("Grade5") stores "Grade5.CaldeviaEdtPrf".
            // The conversion and score profiles do the same with their own suffixes, so callers
            // pass names without an extension.
            Underlying.EditProfile = name + ".CaldeviaEdtPrf";
            return this;
        }

        public RuntimeDefaults ConversionProfile(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("name");
            Underlying.ConversionProfile = name + ".CaldeviaCnvPrf";
            return this;
        }

        public RuntimeDefaults ScoreProfile(string name)
        {
            if (string.IsNullOrWhiteSpace(name)) throw new ArgumentException("name");
            Underlying.ScoreProfile = name + ".CaldeviaScrPrf";
            return this;
        }

        /// <summary>
        /// The callback runs once, right away, against a new ScanningOptions over the same
        /// underlying defaults; a null callback throws after the options object is built but before
        /// anything is written.
        /// </summary>
        public RuntimeDefaults Scan(Action<ScanningOptions> more)
        {
            var options = new ScanningOptions(this.Underlying);
            if (more == null) throw new ArgumentNullException("more");
            more(options);
            return this;
        }

        public RuntimeDefaults PostScanEdit(Action<EditOptions> more)
        {
            var options = new EditOptions();
            if (more == null) throw new ArgumentNullException("more");
            more(options);
            return this;
        }

        public RuntimeDefaults PostScanConvert(Action<ConversionOptions> more)
        {
            var options = new ConversionOptions();
            if (more == null) throw new ArgumentNullException("more");
            more(options);
            return this;
        }

        public sealed class ScanningOptions
        {
            private ApplicationDefinition.RuntimeDefaults Underlying;

            internal ScanningOptions(ApplicationDefinition.RuntimeDefaults underlying)
            {
                Underlying = underlying;
            }

            public ScanningOptions OutputAndActions(Action<ScanOutputAndActions> more)
            {
                var options = new ScanOutputAndActions(Underlying);
                if (more == null) throw new ArgumentNullException("more");
                more(options);
                return this;
            }

            public ScanningOptions Controls(Action<ScannerControls> more)
            {
                var options = new ScannerControls(Underlying);
                if (more == null) throw new ArgumentNullException("more");
                more(options);
                return this;
            }

            /// <summary>
            /// Settings for what a scan writes and which post-scan actions run; each setter writes
            /// one or a few fields of the shared defaults.
            /// </summary>
            public sealed class ScanOutputAndActions
            {
                private ApplicationDefinition.RuntimeDefaults Underlying;

                internal ScanOutputAndActions(ApplicationDefinition.RuntimeDefaults underlying)
                {
                    Underlying = underlying;
                }

                public ScanOutputAndActions ConversionOutputFile(string fileSpec)
                {
                    if (string.IsNullOrWhiteSpace(fileSpec)) throw new ArgumentNullException("fileSpec");
                    Underlying.ConvOutputFileName = fileSpec;
                    return this;
                }

                /// <summary>
                /// Calling with no argument selects Append. ScannerControls.StartingBatchData reads
                /// this mode later, so it must be set before that call.
                /// </summary>
                public ScanOutputAndActions OutputMode(DataOutputMode value = DataOutputMode.Append)
                {
                    Underlying.DataOutputMode = value;
                    return this;
                }

                /// <summary>
                /// Turns auto-naming on and stores the template, sequence start, reset rule and
                /// batch-number flag together; all checks run before any field is written, so a
                /// rejected call leaves the defaults unchanged.
                /// </summary>
                public ScanOutputAndActions AutoNameRules(string template, int nextSequenceNumber = 1, SequenceResetOptions resetOptions = SequenceResetOptions.None, bool useAsBatchNumber = false)
                {
                    if (String.IsNullOrWhiteSpace(template))
                    {
                        throw new ArgumentException("Cannot be null or white space.", nameof(template));
                    }

                    // Path.GetExtension keeps the dot, and ToLower makes the test
                    // case-insensitive: "Scores.DAT" passes, while "Scores.txt" or "Scores", whose
                    // extension is empty, throws.
                    var ext = Path.GetExtension(template);
                    if (ext.ToLower() != ".dat")
                    {
                        throw new ApplicationDefinitionException($"Path '{template}' must have the .DAT extension.");
                    }

                    // The range is inclusive, so 1 and 999 are accepted while 0 and 1000 throw.
                    if (nextSequenceNumber < 1 || nextSequenceNumber > 999)
                    {
                        throw new ArgumentOutOfRangeException(nameof(nextSequenceNumber), nextSequenceNumber, "Must be 1 to 999.");
                    }

                    // Nothing in this builder sets EnableAutoName back to false.
                    Underlying.EnableAutoName = true;
                    Underlying.AutoNameTemplate = template;
                    Underlying.NextSequenceNumber = nextSequenceNumber;
                    Underlying.SequenceResetOptions = resetOptions;
                    Underlying.UseBatchNumber = useAsBatchNumber;
                    return this;
                }

                public ScanOutputAndActions DisplayCorrectionEditorForFailingEdits(bool value = true)
                {
                    Underlying.EnableEditActions = value;
                    return this;
                }

                public ScanOutputAndActions RenderImagesFlaggedForArchiving(bool value = true)
                {
                    Underlying.EnableArchiveActions = value;
                    return this;
                }

                public ScanOutputAndActions CleanArchiveFoldersBeforeScanningStarts(bool value = true)
                {
                    Underlying.EnableCleanArchiveFolders = value;
                    return this;
                }
            }

            /// <summary>
            /// Stop conditions, transport printing, starting counters, and per-MarkStyle thresholds
            /// and discrimination margins.
            /// </summary>
            public sealed class ScannerControls
            {
                private ApplicationDefinition.RuntimeDefaults Underlying;

                internal ScannerControls(ApplicationDefinition.RuntimeDefaults underlying)
                {
                    Underlying = underlying;
                }

                /// <summary>
                /// True ORs the HardwareErrors bit in, false ANDs with its complement to clear it;
                /// other stop flags are left alone, so with LithocodeErrors already set,
                /// StopScannerOnSystemErrors(false) keeps LithocodeErrors. The two methods below
                /// use the same pattern for their own bits.
                /// </summary>
                public ScannerControls StopScannerOnSystemErrors(bool value = true)
                {
                    if (value) Underlying.StopScannerOptions |= StopScannerOptions.HardwareErrors;
                    else Underlying.StopScannerOptions &= ~StopScannerOptions.HardwareErrors;
                    return this;
                }

                public ScannerControls StopScannerOnLithoCodeErrors(bool value = true)
                {
                    if (value) Underlying.StopScannerOptions |= StopScannerOptions.LithocodeErrors;
                    else Underlying.StopScannerOptions &= ~StopScannerOptions.LithocodeErrors;
                    return this;
                }

                public ScannerControls StopScannerOnThicknessErrors(bool value = true)
                {
                    if (value) Underlying.StopScannerOptions |= StopScannerOptions.ThicknessErrors;
                    else Underlying.StopScannerOptions &= ~StopScannerOptions.ThicknessErrors;
                    return this;
                }

                /// <summary>
                /// Each number is checked and then written before the next is checked, so a call
                /// that fails on batchNumber has already stored serialNumber.
                /// </summary>
                public ScannerControls StartingBatchData(int serialNumber = 1, int batchNumber = 1, int runNumber = 1, string date = null)
                {
                    // Reads the output mode stored earlier: under Append even a valid 500 throws
                    // here, while under another mode any value from 1 to 999999 is accepted.
                    if (Underlying.DataOutputMode == DataOutputMode.Append && serialNumber != 1)
                    {
                        throw new ApplicationDefinitionException("Serial number must be 1 if the output mode is Append.");
                    }

                    if (serialNumber < 1 || serialNumber > 999999)
                    {
                        throw new ArgumentOutOfRangeException(nameof(serialNumber), serialNumber, "Must be 1 to 999999.");
                    }
                    Underlying.StartingSerialNumber = serialNumber;

                    if (batchNumber < 1 || batchNumber > 999)
                    {
                        throw new ArgumentOutOfRangeException(nameof(batchNumber), batchNumber, "Must be 1 to 999.");
                    }
                    Underlying.StartingBatchNumber = batchNumber;

                    if (runNumber < 1 || runNumber > 9)
                    {
                        throw new ArgumentOutOfRangeException(nameof(runNumber), runNumber, "Must be 1 to 9.");
                    }
                    Underlying.StartingRunNumber = runNumber;

                    // A null date is stored as an empty string; a given date is stored without any
                    // format check.
                    Underlying.StartingDate = date ?? string.Empty;

                    return this;
                }

                /// <summary>
                /// These four methods only add their flag and never clear one, so flags build up
                /// across calls: SerialNumber() then BatchNumber() leaves both set.
                /// </summary>
                public ScannerControls SerialNumber()
                {
                    Underlying.TransportPrintingOptions |= TransportPrintingOptions.SerialNumber;
                    return this;
                }

                public ScannerControls RunNumber()
                {
                    Underlying.TransportPrintingOptions |= TransportPrintingOptions.RunNumber;
                    return this;
                }

                public ScannerControls Offset()
                {
                    Underlying.TransportPrintingOptions |= TransportPrintingOptions.Offset;
                    return this;
                }

                public ScannerControls BatchNumber()
                {
                    Underlying.TransportPrintingOptions |= TransportPrintingOptions.BatchNumber;
                    return this;
                }

                /// <summary>
                /// withFourCharacterYear picks Date4 or Date; calling twice with different values
                /// leaves both flags set, since neither is cleared here.
                /// </summary>
                public ScannerControls ScanDate(bool withFourCharacterYear = true)
                {
                    // The date flag is added with OR, so any serial, run, offset or batch flags set
                    // earlier stay as they are.
                    if (withFourCharacterYear) Underlying.TransportPrintingOptions |= TransportPrintingOptions.Date4;
                    else Underlying.TransportPrintingOptions |= TransportPrintingOptions.Date;
                    return this;
                }

                public ScannerControls PrintPosition(int position = 1)
                {
                    // The range is inclusive: 1 and 63 are accepted, 0 and 64 throw.
                    if (position < 1 || position > 63)
                    {
                        throw new ArgumentOutOfRangeException(nameof(position), position, "Must be between 1 and 63.");
                    }
                    Underlying.TransportPrintPosition = position;

                    return this;
                }

                /// <summary>
                /// Holds the latest threshold chosen per style in this builder; each Controls call
                /// creates a new ScannerControls, so it starts empty each time.
                /// </summary>
                private System.Collections.Generic.Dictionary<MarkStyle, MarkThresholdKeyword> MarkThresholds = new System.Collections.Generic.Dictionary<MarkStyle, MarkThresholdKeyword>();

                public ScannerControls MarkThreshold(MarkStyle markStyle = MarkStyle.Default, MarkThresholdKeyword value = MarkThresholdKeyword.Mark)
                {
                    MarkThresholds[markStyle] = value;

                    // Removing an existing entry before adding makes a repeated call for the same
                    // style replace the earlier threshold, so each style keeps one entry.
                    if (Underlying.MarkThresholds.ContainsKey(markStyle))
                    {
                        Underlying.RemoveMarkThreshold(markStyle);
                    }

                    Underlying.AddMarkThreshold(markStyle, value);

                    return this;
                }

                private System.Collections.Generic.Dictionary<MarkStyle, DiscriminationMarginKeyword> DiscriminationMargins = new System.Collections.Generic.Dictionary<MarkStyle, DiscriminationMarginKeyword>();

                public ScannerControls DiscriminationMargin(MarkStyle markStyle = MarkStyle.Default, DiscriminationMarginKeyword value = DiscriminationMarginKeyword.DM50)
                {
                    DiscriminationMargins[markStyle] = value;

                    // Same remove-then-add as MarkThreshold, so a second call for a style replaces
                    // its margin; with no arguments it sets DM50 for MarkStyle.Default.
                    if (Underlying.DiscriminationMargins.ContainsKey(markStyle))
                    {
                        Underlying.RemoveDiscriminationMargin(markStyle);
                    }

                    Underlying.AddDiscriminationMargin(markStyle, value);

                    return this;
                }
            }
        }

        /// <summary>
        /// Each public method here passes one EditMode value to Mode: normal editing, re-editing
        /// all records, or un-editing all records.
        /// </summary>
        public sealed class EditOptions
        {
            internal EditOptions()
            {

            }

            internal void Mode(EditMode editMode)
            {

            }

            public void EditNormally()
            {
                Mode(EditMode.NormalEditing);
            }

            public void RecheckAllRecordsForEditFailures()
            {
                Mode(EditMode.ReEditAllRecords);
            }

            public void ClearAllEditFlags()
            {
                Mode(EditMode.UnEditAllRecords);
            }
        }

        public sealed class ConversionOptions
        {
            internal ConversionOptions()
            {

            }

            public void OutputFile(string fileSpec)
            {
                // Null, empty or whitespace-only fileSpec throws ArgumentException.
                if (String.IsNullOrWhiteSpace(fileSpec))
                {
                    throw new ArgumentException(nameof(fileSpec));
                }
            }

            public void ReplaceIfOutputFileExists(bool value)
            {
            }
        }
    }
}
