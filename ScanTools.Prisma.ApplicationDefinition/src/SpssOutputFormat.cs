/*
 * Holds an SPSS output format's settings for a conversion profile: a save option and a collection
 * of converted records. It also derives how many SPSS variables those records produce.
 * VariableCount is recomputed on every read by walking each field of each record, so
 * AppendDescriptionTo and ToString always reflect the current records. Setting SaveOption calls
 * CheckReadOnly before storing the value.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Xml.Schema;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    [DebuggerDisplay(@"SaveOption={SaveOption}, VariableCount={VariableCount}")]
    public sealed class SpssOutputFormat : OutputFormat
    {
        #region Internal Constants and Enumerators

        /// <summary>
        /// Built in the constructor from the same conversion profile; exposed by ConvertedRecords
        /// and iterated by both AppendDescriptionTo and VariableCount.
        /// </summary>
        internal ConvertedRecordCollection<SpssConvertedRecord> _ConvertedRecords;

        /// <summary>
        /// New has the same value as SaveCompressedFile, so the two compare equal and the
        /// constructor's default matches either name.
        /// </summary>
        public enum SaveOptionType
        {
            [Description("Save as compressed system file")] SaveCompressedFile,
            [Description("Do not save active file")] DoNotSaveFile,
            [Description("Save as uncompressed system file")] SaveUncompressedFile,
            [Description("Save as portable file (EXPORT command)")] ExportPortableFile,
            // Other names that callers use.
            New = SaveCompressedFile
        }

        #endregion Internal Constants and Enumerators

        #region Private and Protected Fields

        private SaveOptionType _SaveOption;

        #endregion Private and Protected Fields

        #region Constructors

        internal SpssOutputFormat(ConversionProfile conversionProfile)
            : base(conversionProfile, OutputFormatType.SpssForWindows)
        {
            this._ConvertedRecords = new ConvertedRecordCollection<SpssConvertedRecord>(conversionProfile);
            this._SaveOption = SaveOptionType.SaveCompressedFile;
        }

        #endregion Constructors

        #region Public and Internal Members

        internal static SpssOutputFormat CreateNew(ConversionProfile conversionProfile)
        {
            return (new SpssOutputFormat(conversionProfile));
        }

        #endregion Public and Internal Members

        /// <summary>
        /// The property has no setter, so designer serialization writes the collection's contents
        /// instead of replacing the collection.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ConvertedRecordCollection<SpssConvertedRecord> ConvertedRecords { get { return (this._ConvertedRecords); } }

        internal sealed override void AppendDescriptionTo(StringBuilder desc)
        {
            SaveOptionType saveOption = this._SaveOption;

            desc.AppendFormat(@"Save option: {0}", EnumHelper.GetDescription(saveOption));
            desc.AppendLine();
            desc.AppendFormat(@"SPSS variable count: {0}", this.VariableCount);

            // Each record's description goes on its own line after the variable count.
            foreach (SpssConvertedRecord convertedRecord in this._ConvertedRecords)
            {
                desc.AppendLine();
                convertedRecord.AppendDescriptionTo(desc);
            }
        }

        public sealed override string ToString()
        {
            return (string.Format(@"SaveOption={0}, VariableCount={1}", this._SaveOption, this.VariableCount));
        }

        public SaveOptionType SaveOption
        {
            get
            {
                return (this._SaveOption);
            }
            set
            {
                this.CheckReadOnly();
                this._SaveOption = value;
            }
        }

        public int VariableCount
        {
            get
            {
                // Returns 0 when no profile is set or the type is not SpssForWindows; this
                // constructor passes SpssForWindows to the base.
                if ((this._ConversionProfile != null) &&
                    (this.OutputFormatType == OutputFormatType.SpssForWindows))
                {
                    int count = 0;

                    foreach (SpssConvertedRecord convertedRecord in this._ConvertedRecords)
                    {
                        foreach (Field field in convertedRecord.Fields)
                        {
                            if (field.DataType == FieldType.OneDigitItem)
                            {
                                // Each character of a one-digit item is one variable, e.g. Length
                                // 5 adds 5.
                                count = field.Length + count;
                            }
                            else if (field.DataType == FieldType.TwoDigitItem)
                            {
                                // Two characters per variable with integer division, e.g. Length 5
                                // adds 2 and the odd character is not counted.
                                count = (field.Length / 2) + count;
                            }
                            else if (field.DataType == FieldType.Numeric)
                            {
                                // A numeric field is one variable whatever its length.
                                count++;
                            }
                            else
                            {
                                // Other types take one variable per 8 characters, rounded up:
                                // Length 20 gives 2 plus 1 for the remainder, so 3; Length 16
                                // gives exactly 2.
                                count = (field.Length / 8) + count;

                                if ((field.Length % 8) != 0)
                                {
                                    count++;
                                }
                            }
                        }
                    }
                    return (count);
                }
                return (0);
            }
        }
    }
}
