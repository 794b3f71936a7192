/*
 * Turns a packed, fixed-length date string into a display string with slashes, replacing every
 * non-digit character with '*'.
 */
using System;
using System.ComponentModel;

namespace Renvivik.ScanTools.Prisma.ApplicationDefinition
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Globals
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static char FixupDateChar(char c)
        {
            // char.IsDigit accepts any Unicode decimal digit, not only '0' to '9'.
            return char.IsDigit(c) ? c : '*';
        }

        /// <summary>
        /// converts the user entered save to file date to a displayed date
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static string EdtUnpackDateStr(string packedDate, int iFieldLength)
        {
            // Null, empty and whitespace-only input all throw ArgumentNullException.
            if (string.IsNullOrWhiteSpace(packedDate))
                throw new ArgumentNullException("packedDate");
            if (packedDate.Length != iFieldLength)
                throw new ArgumentOutOfRangeException("packedDate", packedDate, string.Format(" must be {0} characters, was {1}.", iFieldLength, packedDate.Length));

            switch (iFieldLength)
            {
                case 6: //MMDDYY
                    return string.Format("{0}{1}/{2}{3}/{4}{5}",
                    FixupDateChar(packedDate[0]),
                    FixupDateChar(packedDate[1]),
                    FixupDateChar(packedDate[2]),
                    FixupDateChar(packedDate[3]),
                    FixupDateChar(packedDate[4]),
                    FixupDateChar(packedDate[5]));
                case 4: // MMDD
                    return string.Format("{0}{1}/{2}{3}",
                    FixupDateChar(packedDate[0]),
                    FixupDateChar(packedDate[1]),
                    FixupDateChar(packedDate[2]),
                    FixupDateChar(packedDate[3]));
                // Every length other than 6 or 4 reaches this eight-character layout. A string
                // shorter than 8 throws IndexOutOfRangeException, and characters after the eighth
                // are dropped.
                default: // MMDDYYYY
                    return string.Format("{0}{1}/{2}{3}/{4}{5}{6}{7}",
                    FixupDateChar(packedDate[0]),
                    FixupDateChar(packedDate[1]),
                    FixupDateChar(packedDate[2]),
                    FixupDateChar(packedDate[3]),
                    FixupDateChar(packedDate[4]),
                    FixupDateChar(packedDate[5]),
                    FixupDateChar(packedDate[6]),
                    FixupDateChar(packedDate[7]));
            }
        }
    }
}
