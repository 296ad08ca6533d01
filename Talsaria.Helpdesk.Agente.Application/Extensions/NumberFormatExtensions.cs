/*
 * Converts byte sizes and formats numbers for display.
 */
using System;
using System.Globalization;

namespace Talsaria.Helpdesk.Agente.Application.Extensions
{
    public static class NumberFormatExtensions
    {
        /// <summary>
        /// Removes every MB, trims, then parses a whole number: "512 MB" gives 512 × 1048576 =
        /// 536870912; negative, decimal or other unparsable text gives null.
        /// </summary>
        public static ulong? GlxMBToByte(this string value)
        {
            value ??= string.Empty;
            return ulong.TryParse(value?.Replace("MB", string.Empty).Trim(), out ulong mb) ?
                (ulong)(mb * (Math.Pow(1024, 2))) : new ulong?();
        }

        public static double ByteToGB(this ulong value)
        {
            return value / Math.Pow(1024, 3);
        }

        public static string FormattedByteToGB(this ulong value)
        {
            var result = value.ByteToGB();
            // Whole gigabytes show no decimals and others show two: 1073741824 gives "1 GB", while
            // 1610612736 gives 1.50 using the current culture's separator.
            return result.ToString(result % 1 == 0 ? "F0" : "F2") + " GB";
        }

        public static string FormattedByteToGB(this ulong? value)
        {
            // Null is treated as 0 bytes, giving "0 GB".
            return ((ulong)(value.HasValue ? value : 0)).FormattedByteToGB();
        }

        public static string ToFormatedFloat(this double value, int decimalPlaces = 2)
        {
            var format = new NumberFormatInfo
            {
                NumberDecimalSeparator = ","
            };

            // Always uses a comma as the decimal separator: 12.5 gives "12,50" and 3.0 gives "3".
            return value.ToString(value % 1 == 0 ? "F0" : "F" + decimalPlaces.ToString(), format);
        }
    }
}
