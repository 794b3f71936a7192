using System;
using System.Collections.Generic;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition.Builder
{
    public sealed class ReadControls
    {
        /// <summary>
        /// Takes working copies of the three per-style maps so that setter calls only touch local
        /// state until Commit.
        /// </summary>
        internal ReadControls(ReadParameters readParameters) {
            ReadParameters = readParameters;
            foreach (var kvp in readParameters.MarkThresholds) {
                MarkThresholds[kvp.Key] = kvp.Value;
            }
            foreach (var kvp in readParameters.DiscriminationMargins) {
                DiscriminationMargins[kvp.Key] = kvp.Value;
            }
            foreach (var kvp in readParameters.MarkDiscriminationCutoffs) {
                MarkDiscriminationCutoffs[kvp.Key] = kvp.Value;
            }
        }

        /// <summary>
        /// Each map is cleared and refilled from the local copy, so a style removed here is dropped
        /// and a style set twice keeps only its last value.
        /// </summary>
        internal void Commit() {
            ReadParameters.ClearMarkThresholds();
            foreach (var kvp in MarkThresholds) {
                ReadParameters.AddMarkThreshold(kvp.Key, kvp.Value);
            }
            ReadParameters.ClearDiscriminationMargins();
            foreach (var kvp in DiscriminationMargins) {
                ReadParameters.AddDiscriminationMargin(kvp.Key, kvp.Value);
            }
            ReadParameters.ClearMarkDiscriminationCutoffs();
            foreach (var kvp in MarkDiscriminationCutoffs) {
                ReadParameters.AddMarkDiscriminationCutoff(kvp.Key, kvp.Value);
            }
        }

        /// <summary>
        /// <para>Specifies how the Prisma ReadParameters are controlled at scan time.</para></summary>
        public ReadControls ScanTimeControl(ReadParametersControlAtScanTime value = default(ReadParametersControlAtScanTime)) {
            ReadParameters.ScanTimeControl = value; return this;
        }
        /// <summary>
        /// Sets the mark threshold control for a mark style.
        /// </summary>
        public ReadControls MarkThreshold(MarkStyle markStyle = default(MarkStyle), MarkThresholdKeyword value = default(MarkThresholdKeyword)) {
            // Setting a style again overwrites its earlier value instead of adding a second entry.
            MarkThresholds[markStyle] = value; return this;
        }
        /// <summary>Sets the discrimination margin control for a mark style.</summary>
        public ReadControls DiscriminationMargin(MarkStyle markStyle = default(MarkStyle), DiscriminationMarginKeyword value = default(DiscriminationMarginKeyword)) {
            DiscriminationMargins[markStyle] = value; return this;
        }
        /// <summary>
        /// Sets the mark discrimination cutoff threshold for a mark style.
        /// The value must be between <see cref="MarkDiscriminationCutoffMin"/> and <see cref="MarkDiscriminationCutoffMax"/>.
        /// </summary>
        /// <remarks>Default = 10.</remarks>
        public ReadControls MarkDiscriminationCutoff(MarkStyle markStyle = default(MarkStyle), int value = 10) {
            // The accepted range is inclusive: 10 through 15.
            if (value < MarkDiscriminationCutoffMin || value > MarkDiscriminationCutoffMax) {
                throw new ArgumentOutOfRangeException("value", value, String.Format("Must be between {0} and {1}.", MarkDiscriminationCutoffMin, MarkDiscriminationCutoffMax));
            }
            MarkDiscriminationCutoffs[markStyle] = value; return this;
        }

        /// <summary>
        /// <para>Sets the FormID's and Lithocode's partial allowable number of mismatched marks setting by
        /// percentage of FormID's total number of marks and Lithocode's total number of marks, respectively.</para>
        /// </summary>
        /// <remarks>Default = 8.</remarks>
        public ReadControls FormIdAndLithocodeThreshold(int value = 8) {

            // The accepted range is inclusive: 6 through 10. Unlike the mark maps, this value is
            // written straight to ReadParameters rather than waiting for Commit.
            if (value < FormIdAndLithocodeThresholdMin || value > FormIdAndLithocodeThresholdMax) {
                throw new ArgumentOutOfRangeException("value", value, String.Format("Must be between {0} and {1}.", FormIdAndLithocodeThresholdMin, FormIdAndLithocodeThresholdMax));
            }
            ReadParameters.FormIdAndLithoCodeThreshold = value; return this;
        }

        public static readonly int MarkDiscriminationCutoffMin = 10;
        public static readonly int MarkDiscriminationCutoffMax = 15;
        public static readonly int FormIdAndLithocodeThresholdMin = 6;
        public static readonly int FormIdAndLithocodeThresholdMax = 10;

        private ReadParameters ReadParameters;
        private Dictionary<MarkStyle, MarkThresholdKeyword> MarkThresholds = new Dictionary<MarkStyle, MarkThresholdKeyword>();
        private Dictionary<MarkStyle, DiscriminationMarginKeyword> DiscriminationMargins = new Dictionary<MarkStyle, DiscriminationMarginKeyword>();
        private Dictionary<MarkStyle, int> MarkDiscriminationCutoffs = new Dictionary<MarkStyle, int>();
    }
}
