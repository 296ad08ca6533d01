/*
 * Formats numbers for display: whole values are shown without decimals and other values with a
 * fixed number of decimals.
 */
using System;
using System.Globalization;

namespace Talsaria.Helpdesk.Infraestrutura.Extensions
{
    public static class NumberFormatExtensions
    {
        /// <summary>
        /// Converter bytes em GB com 2 casas decimais se necessario
        /// </summary>
        public static string ByteToGB(this ulong value)
        {
            // Divides by 1024³; for example, 1610612736 bytes gives 1.5, shown as "1.50 GB" with
            // the current culture's decimal separator.
            double result = value / Math.Pow(1024, 3);
            return result.ToString(result % 1 == 0 ? "F0" : "F2") + " GB";
        }

        public static string ToFormatedFloat(this double value, int decimalPlaces = 2)
        {
            var numberFormat = new NumberFormatInfo()
            {
                NumberDecimalSeparator = ","
            };


            // Always uses a comma separator; for example, 3.14159 gives "3,14" and 2.0 gives "2".
            return value.ToString(value % 1 == 0 ? "F0" : "F" + decimalPlaces, numberFormat);
        }
    }
}
