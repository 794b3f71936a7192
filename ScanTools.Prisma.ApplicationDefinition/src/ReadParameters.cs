/*
 * Holds the scanning read settings of an application: three dictionaries keyed by MarkStyle give
 * each style a mark threshold keyword, a discrimination margin keyword and an integer cutoff, and
 * two scalar settings sit beside them. The constructor seeds Bubble, CheckBox and TickMark in
 * every dictionary through Init. Every mutator calls CheckReadOnly before changing state. Because
 * Add rejects an existing key, changing a seeded value means calling Remove and then Add. Validate
 * and AppendDescriptionTo both expect all three styles to be present in all three dictionaries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    /// <summary>
    /// Defines scanning read controls.
    /// </summary>
    [DebuggerDisplay("ScanTimeControl={ScanTimeControl}, FormIdAndLithoCodeThreshold={FormIdAndLithoCodeThreshold}")]
    public sealed class ReadParameters : ApplicationElement
    {
        #region Fields
        /// <summary>
        /// Per-style threshold keyword, exposed read-only through MarkThresholds and edited only by
        /// the Add, Remove and Clear methods below.
        /// </summary>
        private Dictionary<MarkStyle, MarkThresholdKeyword> _MarkThresholdDictionary;
        private Dictionary<MarkStyle, DiscriminationMarginKeyword> _DiscriminationMarginDictionary;
        /// <summary>
        /// Integer cutoffs per style; AddMarkDiscriminationCutoff only accepts values from 10
        /// through 15.
        /// </summary>
        private Dictionary<MarkStyle, int> _MarkDiscriminationCutoffDictionary;
        /// <summary>
        /// The default of 8 is repeated in Init and in the DefaultValue attribute of
        /// FormIdAndLithoCodeThreshold, so all three must change together.
        /// </summary>
        private int _FormIdAndLithoCodeThreshold = 8;
        private ReadParametersControlAtScanTime _ScanTimeControl = ReadParametersControlAtScanTime.KeywordLevel;
        #endregion

        #region Construction
        internal ReadParameters(Application application)
            : base(application)
        {
            // Init must run before any other member, because every method dereferences the three
            // dictionaries it creates.
            Init();
        }

        /// <summary>
        /// Seeds defaults for exactly the three styles that Validate and AppendDescriptionTo look
        /// up: Normal threshold, Medium margin and cutoff 10. It writes the fields directly, so it
        /// skips CheckReadOnly and the range checks.
        /// </summary>
        private void Init()
        {
            _MarkThresholdDictionary = new Dictionary<MarkStyle, MarkThresholdKeyword>();
            _MarkThresholdDictionary[MarkStyle.Bubble] = MarkThresholdKeyword.Normal;
            _MarkThresholdDictionary[MarkStyle.CheckBox] = MarkThresholdKeyword.Normal;
            _MarkThresholdDictionary[MarkStyle.TickMark] = MarkThresholdKeyword.Normal;

            _DiscriminationMarginDictionary = new Dictionary<MarkStyle, DiscriminationMarginKeyword>();
            _DiscriminationMarginDictionary[MarkStyle.Bubble] = DiscriminationMarginKeyword.Medium;
            _DiscriminationMarginDictionary[MarkStyle.CheckBox] = DiscriminationMarginKeyword.Medium;
            _DiscriminationMarginDictionary[MarkStyle.TickMark] = DiscriminationMarginKeyword.Medium;

            _MarkDiscriminationCutoffDictionary = new Dictionary<MarkStyle, int>();
            // 10 is the lowest value AddMarkDiscriminationCutoff accepts, so a seeded entry that
            // is removed can be re-added with the same value.
            _MarkDiscriminationCutoffDictionary[MarkStyle.Bubble] = 10;
            _MarkDiscriminationCutoffDictionary[MarkStyle.CheckBox] = 10;
            _MarkDiscriminationCutoffDictionary[MarkStyle.TickMark] = 10;

            _FormIdAndLithoCodeThreshold = 8;
            _ScanTimeControl = ReadParametersControlAtScanTime.KeywordLevel;
        }
        #endregion

        #region ApplicationElement methods
        /// <summary>
        /// EditorBrowsableState.Never hides this member from IntelliSense; it stays callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public sealed override void Validate()
        {
            // The checks are nested in order: thresholds, then margins, then cutoffs. The first
            // incomplete dictionary decides the message; for example, after
            // ClearDiscriminationMargins the margin message is thrown even if cutoffs are also
            // empty. Extra styles beyond the three are not rejected, since only ContainsKey is
            // tested.
            if (_MarkThresholdDictionary.ContainsKey(MarkStyle.Bubble) && _MarkThresholdDictionary.ContainsKey(MarkStyle.CheckBox) && _MarkThresholdDictionary.ContainsKey(MarkStyle.TickMark))
            {
                if (_DiscriminationMarginDictionary.ContainsKey(MarkStyle.Bubble) && _DiscriminationMarginDictionary.ContainsKey(MarkStyle.CheckBox) && _DiscriminationMarginDictionary.ContainsKey(MarkStyle.TickMark))
                {
                    if (!_MarkDiscriminationCutoffDictionary.ContainsKey(MarkStyle.Bubble) || !_MarkDiscriminationCutoffDictionary.ContainsKey(MarkStyle.CheckBox) || !_MarkDiscriminationCutoffDictionary.ContainsKey(MarkStyle.TickMark))
                    {
                        throw new InvalidOperationException("All mark discrimination cutoff values were not found (Bubble, CheckBox, TickMark).");
                    }
                }
                else
                {
                    throw new InvalidOperationException("All discrimination margins were not found (Bubble, CheckBox, TickMark).");
                }
            }
            else
            {
                throw new InvalidOperationException("All mark thresholds were not found (Bubble, CheckBox, TickMark).");
            }
        }

        /// <summary>
        /// Writes a tab-aligned report: one header line, the scan-time control, then one section
        /// per style. Each section indexes its style directly, so a style missing from any
        /// dictionary raises KeyNotFoundException here. Calling Validate first gives the clearer
        /// error.
        /// </summary>
        internal sealed override void AppendDescriptionTo(StringBuilder desc)
        {
            desc.AppendLine("Scanning Read Characteristics");
            {
                ReadParametersControlAtScanTime scanTimeControl = _ScanTimeControl;
                // AppendFormat adds no line break, so each formatted line is followed by an
                // explicit AppendLine.
                desc.AppendFormat("\tApplication read level control:         \t\t{0}", EnumHelper.GetDescription(scanTimeControl));
                desc.AppendLine();
            }
            desc.AppendLine("\tBubble read controls:");
            {
                var markThresholdDictionary = _MarkThresholdDictionary;
                desc.AppendFormat("\t\tMark threshold:                 \t\t{0}", EnumHelper.GetDescription(markThresholdDictionary[MarkStyle.Bubble]));
                desc.AppendLine();
                var discriminationMarginDictionary = _DiscriminationMarginDictionary;
                desc.AppendFormat("\t\tDiscrimination margin:          \t\t{0}", EnumHelper.GetDescription(discriminationMarginDictionary[MarkStyle.Bubble]));
                desc.AppendLine();
                var markDiscriminationCutoffDictionary = _MarkDiscriminationCutoffDictionary;
                desc.AppendFormat("\t\tDiscrimination cutoff:          \t\t{0}", markDiscriminationCutoffDictionary[MarkStyle.Bubble]);
                desc.AppendLine();
                // The form ID / litho threshold is a single value rather than a per-style one; it
                // is printed only once, inside the bubble section.
                desc.AppendFormat("\t\tForm ID / litho threshold:      \t\t{0}", _FormIdAndLithoCodeThreshold);
                desc.AppendLine();
            }
            desc.AppendLine("\tCheck mark read controls:");
            {
                var markThresholdDictionary = _MarkThresholdDictionary;
                desc.AppendFormat("\t\tMark threshold:                 \t\t{0}", EnumHelper.GetDescription(markThresholdDictionary[MarkStyle.CheckBox]));
                desc.AppendLine();
                var discriminationMarginDictionary = _DiscriminationMarginDictionary;
                desc.AppendFormat("\t\tDiscrimination margin:          \t\t{0}", EnumHelper.GetDescription(discriminationMarginDictionary[MarkStyle.CheckBox]));
                desc.AppendLine();
                var markDiscriminationCutoffDictionary = _MarkDiscriminationCutoffDictionary;
                desc.AppendFormat("\t\tDiscrimination cutoff:          \t\t{0}", markDiscriminationCutoffDictionary[MarkStyle.CheckBox]);
                desc.AppendLine();
            }
            desc.AppendLine("\tTick mark read controls:");
            {
                var markThresholdDictionary = _MarkThresholdDictionary;
                desc.AppendFormat("\t\tMark threshold:                 \t\t{0}", EnumHelper.GetDescription(markThresholdDictionary[MarkStyle.TickMark]));
                desc.AppendLine();
                var discriminationMarginDictionary = _DiscriminationMarginDictionary;
                desc.AppendFormat("\t\tDiscrimination margin:          \t\t{0}", EnumHelper.GetDescription(discriminationMarginDictionary[MarkStyle.TickMark]));
                desc.AppendLine();
                var markDiscriminationCutoffDictionary = _MarkDiscriminationCutoffDictionary;
                desc.AppendFormat("\t\tDiscrimination cutoff:          \t\t{0}", markDiscriminationCutoffDictionary[MarkStyle.TickMark]);
                desc.AppendLine();
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Reports the same two scalar values as the DebuggerDisplay attribute and leaves out the
        /// per-style dictionaries.
        /// </summary>
        public sealed override string ToString()
        {
            return string.Format("ScanTimeControl={0}, FormIdAndLithoCodeThreshold={1}", _ScanTimeControl, _FormIdAndLithoCodeThreshold);
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Content visibility makes the designer serialize the dictionary's entries instead of
        /// assigning the property. The getter returns the live field instance, so later Add, Remove
        /// or Clear calls show up through a reference a caller already holds.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IReadOnlyDictionary<MarkStyle, MarkThresholdKeyword> MarkThresholds
        {
            get { return _MarkThresholdDictionary; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IReadOnlyDictionary<MarkStyle, DiscriminationMarginKeyword> DiscriminationMargins
        {
            get { return _DiscriminationMarginDictionary; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public IReadOnlyDictionary<MarkStyle, int> MarkDiscriminationCutoffs
        {
            get { return _MarkDiscriminationCutoffDictionary; }
        }

        /// <summary>
        /// The designer compares against this attribute to decide whether the value differs from
        /// the default. It must match the 8 set in the field initializer and in Init.
        /// </summary>
        [DefaultValue(8)]
        public int FormIdAndLithoCodeThreshold
        {
            get
            {
                return _FormIdAndLithoCodeThreshold;
            }
            set
            {
                // The range check comes before CheckReadOnly, so an out-of-range value throws
                // ArgumentOutOfRangeException even on a read-only instance. The bounds are
                // inclusive: 6 and 10 are accepted, while 5 or 11 throw.
                if (value >= 6 && value <= 10)
                {
                    CheckReadOnly();
                    _FormIdAndLithoCodeThreshold = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("value", "Form ID/Litho code threshold must be a value between 6 and 10.");
                }
            }
        }

        [DefaultValue(ReadParametersControlAtScanTime.KeywordLevel)]
        public ReadParametersControlAtScanTime ScanTimeControl
        {
            get
            {
                return _ScanTimeControl;
            }
            set
            {
                // There is no range check here; any value of the enum type, including an undefined
                // cast value, is stored.
                CheckReadOnly();
                _ScanTimeControl = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddMarkThreshold(MarkStyle style, MarkThresholdKeyword keyword)
        {
            // The duplicate check runs before CheckReadOnly, so a duplicate style reports this
            // error first. To replace the seeded Normal for Bubble, call
            // RemoveMarkThreshold(Bubble) first and then add the new keyword.
            if (_MarkThresholdDictionary.ContainsKey(style))
            {
                throw new InvalidOperationException(string.Format("Mark style already exists in mark thresholds ({0}).", style.ToString()));
            }
            CheckReadOnly();
            _MarkThresholdDictionary.Add(style, keyword);
        }

        /// <summary>
        /// Leaves the dictionary empty. Validate then fails on thresholds, and AppendDescriptionTo
        /// throws until all three styles are added back.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearMarkThresholds()
        {
            CheckReadOnly();
            _MarkThresholdDictionary.Clear();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RemoveMarkThreshold(MarkStyle style)
        {
            // A missing style throws before CheckReadOnly runs, mirroring the ordering in
            // AddMarkThreshold.
            if (!_MarkThresholdDictionary.ContainsKey(style))
            {
                throw new InvalidOperationException(string.Format("Mark style not found in mark thresholds ({0}).", style.ToString()));
            }
            CheckReadOnly();
            _MarkThresholdDictionary.Remove(style);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddDiscriminationMargin(MarkStyle style, DiscriminationMarginKeyword keyword)
        {
            // Same duplicate-then-read-only ordering as AddMarkThreshold, applied to the margin
            // dictionary.
            if (_DiscriminationMarginDictionary.ContainsKey(style))
            {
                throw new InvalidOperationException(string.Format("Mark style already exists in discrimination margins ({0}).", style.ToString()));
            }
            CheckReadOnly();
            _DiscriminationMarginDictionary.Add(style, keyword);
        }

        /// <summary>
        /// After this call, Validate passes the threshold check and then fails with the
        /// discrimination margin message.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearDiscriminationMargins()
        {
            CheckReadOnly();
            _DiscriminationMarginDictionary.Clear();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RemoveDiscriminationMargin(MarkStyle style)
        {
            // Removing a style that is absent throws instead of being ignored, unlike
            // Dictionary.Remove, which returns false.
            if (!_DiscriminationMarginDictionary.ContainsKey(style))
            {
                throw new InvalidOperationException(string.Format("Mark style not found in discrimination margins ({0}).", style.ToString()));
            }
            CheckReadOnly();
            _DiscriminationMarginDictionary.Remove(style);
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddMarkDiscriminationCutoff(MarkStyle style, int cutoff)
        {
            // The range is tested before the duplicate check. For example, adding 9 for an
            // existing style throws ArgumentOutOfRangeException rather than the duplicate error,
            // while adding 15 for an absent style succeeds.
            if (cutoff >= 10 && cutoff <= 15)
            {
                if (_MarkDiscriminationCutoffDictionary.ContainsKey(style))
                {
                    throw new InvalidOperationException(string.Format("Mark style already exists in mark discrimination cutoffs ({0}).", style.ToString()));
                }
                // CheckReadOnly runs last, after both the range check and the duplicate check have
                // passed.
                CheckReadOnly();
                _MarkDiscriminationCutoffDictionary.Add(style, cutoff);
            }
            else
            {
                throw new ArgumentOutOfRangeException("cutoff", "Mark discrimination cutoff must be a value between 10 and 15.");
            }
        }

        /// <summary>
        /// An emptied cutoff dictionary is the last condition Validate tests, and it is reached
        /// only when thresholds and margins are complete.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearMarkDiscriminationCutoffs()
        {
            CheckReadOnly();
            _MarkDiscriminationCutoffDictionary.Clear();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RemoveMarkDiscriminationCutoff(MarkStyle style)
        {
            // The cutoff value is not checked on removal, so any stored entry can be removed
            // regardless of its value.
            if (!_MarkDiscriminationCutoffDictionary.ContainsKey(style))
            {
                throw new InvalidOperationException(string.Format("Mark style not found in mark discrimination cutoffs ({0}).", style.ToString()));
            }
            CheckReadOnly();
            _MarkDiscriminationCutoffDictionary.Remove(style);
        }
        #endregion
    }
}
