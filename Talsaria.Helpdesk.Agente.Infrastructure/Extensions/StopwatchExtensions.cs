/*
 * Estimates remaining time as average minutes per finished item times the items left. For example,
 * 120000 ms after 4 of 10 items gives 0.5 minutes each, so 3 minutes; a zero counter returns zero.
 */
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Extensions
{
    [ExcludeFromCodeCoverage]
    public static class StopwatchExtensions
    {
        public static TimeSpan GetEta(this Stopwatch sw, int counter, int total)
        {
            if (counter == 0)
            {
                return TimeSpan.Zero;
            }
            return TimeSpan.FromMinutes((sw.ElapsedMilliseconds / 1000F / 60F / counter) * (total - counter));
        }
    }
}
