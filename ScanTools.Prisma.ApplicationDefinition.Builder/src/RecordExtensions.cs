/*
 * Adds extension methods on the model's Record that create typed fields by calling Record.NewField
 * with a FieldType and a length. Each builder first runs ValidateApiArgs, which checks the
 * requested fixed length against the MaxLength of one shared Field before the new field is made.
 */
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using System;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition // its Record, Field and Application are the model's
{
    static internal class RecordExtensions
    {
        /// <summary>
        /// One Field, built once on its own new Application, is the source of MaxLength for the
        /// range check; its Name is overwritten on every call.
        /// </summary>
        static Field TestField = new Field(new Application());

        /// <summary>
        /// The record argument is not examined. The date builders pass no length, so their check
        /// compares the default 0; for the other builders a fixedLength of -1, or one above
        /// MaxLength, throws ArgumentOutOfRangeException before any field is created.
        /// </summary>
        static void ValidateApiArgs(Record @record, string name, int fixedLength = 0)
        {
            TestField.Name = name;

            if (fixedLength < 0 || fixedLength > TestField.MaxLength)
            {
                throw new ArgumentOutOfRangeException("fixedLength", fixedLength, $"{name}: (fixed) length must be between 0 and {TestField.MaxLength}");
            }
        }

        static public Field NewDateMMYY(this Record record, string name)
        {
            ValidateApiArgs(record, name);
            // The date builders fix the length to the digit count of their pattern: MMYY is 4,
            // MMDDYY is 6, MMDDYYYY is 8.
            return record.NewField(name, FieldType.Date, 4);
        }

        static public Field NewDateMMDDYY(this Record record, string name)
        {
            ValidateApiArgs(record, name);
            return record.NewField(name, FieldType.Date, 6);
        }

        static public Field NewDateMMDDYYYY(this Record record, string name)
        {
            ValidateApiArgs(record, name);
            return record.NewField(name, FieldType.Date, 8);
        }

        /// <summary>
        /// A fixedLength of 0, the default, is passed to NewField as it is; what 0 means there is
        /// decided by Record. The numeric and item builders below follow the same pattern.
        /// </summary>
        static public Field NewAlphanumeric(this Record record, string name, int fixedLength = 0)
        {
            ValidateApiArgs(record, name, fixedLength);
            return record.NewField(name, FieldType.Alphanumeric, fixedLength);
        }

        static public Field NewNumeric(this Record record, string name, int fixedLength = 0)
        {
            ValidateApiArgs(record, name, fixedLength);
            return record.NewField(name, FieldType.Numeric, fixedLength);
        }

        static public Field NewOneDigitItem(this Record record, string name, int fixedLength = 0)
        {
            ValidateApiArgs(record, name, fixedLength);
            return record.NewField(name, FieldType.OneDigitItem, fixedLength);
        }

        static public Field NewTwoDigitItem(this Record record, string name, int fixedLength = 0)
        {
            ValidateApiArgs(record, name, fixedLength);
            return record.NewField(name, FieldType.TwoDigitItem, fixedLength);
        }
    }
}
