namespace Talsaria.Helpdesk.Dominio.Extensions
{
    using System;
    using System.Diagnostics;

    public static class StopWatchUtils
    {
        /// <summary>
        /// Gets the estimated time left.
        /// </summary>
        /// <param name="sw">The sw.</param>
        /// <param name="counter">The counter.</param>
        /// <param name="total">The total.</param>
        public static TimeSpan GetEta(this Stopwatch sw, int counter, int total)
        {
            if (counter == 0) return TimeSpan.Zero;

            var elapsedMinutes = sw.ElapsedMilliseconds / 1000F / 60F;

            var etaMin = (elapsedMinutes / counter) * (total - counter);

            return TimeSpan.FromMinutes(etaMin);
        }
    }
}
