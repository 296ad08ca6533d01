using System;
using System.Globalization;

namespace Talsaria.Helpdesk.Agente.Application.Extensions
{
    public static class DateFormatExtensions
    {
        /// <summary>
        /// Driver dates of the video cards are sent as "yyyy-MM-dd HH:mm:ss"; a missing date
        /// becomes "0000-00-00 00:00:00", the shape the other platforms send for it.
        /// </summary>
        public static string ToVideoDateFormat(this DateTime? date)
        {
            return date.HasValue ? date.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : "0000-00-00 00:00:00";
        }
    }
}
