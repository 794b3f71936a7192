using System.Globalization;

namespace clsPRIRATORScannerBLL.Classes
{
    public static class clsStringExtensions
    {
        /// <summary>
        /// True when the whole text reads as a number; empty or null text is not numeric.
        /// </summary>
        public static bool IsNumeric(this string strInput)
        {
            double dblValue;
            return double.TryParse(strInput, NumberStyles.Any, CultureInfo.CurrentCulture, out dblValue);
        }
    }
}
