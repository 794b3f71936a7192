/*
 * Describes a Dossier output format within a conversion profile: it holds a character set, a
 * record delimiter and a collection of Dossier converted records. The constructor sets the
 * defaults, and the two properties change them only after CheckReadOnly returns.
 * AppendDescriptionTo builds a readable summary from resource strings, followed by each record's
 * own description.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Xml.Serialization;

#endregion

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    [DebuggerDisplay("CharacterSet={CharacterSet}, RecordDelimiter={RecordDelimiter}")]
    public sealed class DossierOutputFormat : OutputFormat
    {
        #region Construction

        /// <summary>
        /// The defaults of ASCII and CRLF match the DefaultValue attributes on CharacterSet and
        /// RecordDelimiter. The record collection is bound to the same profile that is passed to
        /// the base class.
        /// </summary>
        internal DossierOutputFormat(ConversionProfile conversionProfile)
            : base(conversionProfile, OutputFormatType.Dossier)
        {
            _ConvertedRecords = new ConvertedRecordCollection<DossierConvertedRecord>(conversionProfile);
            _CharacterSet = CharacterSetType.ASCII;
            _RecordDelimiter = ControlCharacters.CRLF;
        }

        internal static DossierOutputFormat CreateNew(ConversionProfile conversionProfile)
        {
            return new DossierOutputFormat(conversionProfile);
        }

        #endregion

        #region Converted Records Property

        /// <summary>
        /// Content visibility makes designer serialization write the collection's items, since the
        /// property has no setter to replace the collection itself.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ConvertedRecordCollection<DossierConvertedRecord> ConvertedRecords
        {
            get { return _ConvertedRecords; }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "NEEDS HIGH COUPLING DUE TO LITERALLY ALL THE STRINGS!")]
        internal sealed override void AppendDescriptionTo(StringBuilder desc)
        {
            desc.AppendFormat(Properties.Resources.ODE_OutFormat_CharSet, EnumHelper.GetDescription(_CharacterSet));
            desc.AppendLine();
            // The delimiter goes through FriendlyDelimiter rather than being written raw, while
            // ToString shows the raw delimiter inside quotes.
            desc.AppendFormat(Properties.Resources.ODE_OutFormat_RecDelimiter, FriendlyDelimiter(_RecordDelimiter));
            desc.AppendLine();

            foreach (DossierConvertedRecord convRec in _ConvertedRecords)
            {
                // A blank line comes before each record's block. With an empty collection, only
                // the two header lines are written.
                desc.AppendLine();
                convRec.AppendDescriptionTo(desc);
            }
        }

        #endregion

        #region ToString Override

        public sealed override string ToString()
        {
            return string.Format(
                "CharacterSet={0}, RecordDelimeter=\"{1}\"",
                _CharacterSet, _RecordDelimiter);
        }

        #endregion

        [DefaultValue(CharacterSetType.ASCII)]
        public CharacterSetType CharacterSet
        {
            get
            {
                return _CharacterSet;
            }
            set
            {
                CheckReadOnly();
                _CharacterSet = value;
            }
        }

        [DefaultValue(ControlCharacters.CRLF)]
        public string RecordDelimiter
        {
            get
            {
                return _RecordDelimiter;
            }
            set
            {
                // Null and over-length values are rejected before CheckReadOnly runs, so those
                // errors appear even on a read-only format.
                if (value == null)
                {
                    throw new ArgumentNullException("RecordDelimiter");
                }
                if (value.Length > MaxDelimiterLength)
                {
                    throw new ArgumentNullException(string.Format(
                        "RecordDelimiter length cannot be greater than {0}.", MaxDelimiterLength));
                }
                CheckReadOnly();
                _RecordDelimiter = value;
            }
        }

        /// <summary>
        /// The field is internal, so code in the assembly can reach the collection directly.
        /// </summary>
        internal ConvertedRecordCollection<DossierConvertedRecord> _ConvertedRecords;
        private CharacterSetType _CharacterSet;
        private string _RecordDelimiter;
    }
}
