/*
 * String helpers that parse compact dates and split comma-separated lists.
 */
using System;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Application.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Accepts only eight digits read as four of year, two of month and two of day; any other
        /// length, null input, or an impossible date such as month 13 returns null, because the
        /// exception is swallowed.
        /// </summary>
        public static DateTime? GetDateFromYYYYMMDD(this string value)
        {
            DateTime? result = null;

            try
            {
                if (value?.Length == 8)
                {
                    bool isAllDigits = value.All(x => char.IsDigit(x));

                    if (isAllDigits)
                    {
                        int year = int.Parse(value.Substring(0, 4));
                        int month = int.Parse(value.Substring(4, 2));
                        int day = int.Parse(value.Substring(6, 2));

                        result = new DateTime(year, month, day);
                    }
                }
            }
            catch { }

            return result;
        }

        public static string[] SplitCheck(this string valor)
        {
            // Null, empty or whitespace input gives an empty array; empty pieces are dropped but
            // pieces are not trimmed, so "a, ,b" gives "a", " " and "b".
            return string.IsNullOrWhiteSpace(valor) ? new string[] { } : valor.Split(',', System.StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
