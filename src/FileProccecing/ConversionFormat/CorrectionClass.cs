/*
 * Normalises a numeric string: null or empty becomes "0", anything else goes through
 * ConvertToDecimal and is written with two decimals and a dot.
 */
using System.Globalization;
using DiadocSender.Classes;

namespace DiadocSender.FileProccecing.ConversionFormat
{
    public static class CorrectionClass
    {
        public static string CorrectNumeric(this string value)
        {
            return !string.IsNullOrEmpty(value) ? value.ConvertToDecimal().ToString("F", CultureInfo.InvariantCulture) : "0";
        }
    }
}
