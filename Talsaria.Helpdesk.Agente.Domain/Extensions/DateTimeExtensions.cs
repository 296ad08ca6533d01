using System;

namespace Talsaria.Helpdesk.Agente.Domain.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// True when both dates lie at most the given milliseconds apart, in either direction.
        /// </summary>
        public static bool IsInRange(this DateTime date, DateTime other, double milliseconds)
            => Math.Abs((date - other).TotalMilliseconds) <= milliseconds;
    }
}
