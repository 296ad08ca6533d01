/*
 * Exception for an invalid time interval. It fills a resource format string with the interval and
 * also keeps the interval and an optional argument name.
 */
using Talsaria.Helpdesk.Agente.Linguagem;
using System;

namespace Talsaria.Helpdesk.Agente.Application.Exceptions
{
    public class InvalidIntervalException : Exception
    {
        public TimeSpan Interval { get; }
        public string ArgumentName { get; }

        public InvalidIntervalException(TimeSpan interval, string argumentName = null)
            : base(string.Format(Resources.MSG_INVALID_INTERVAL, interval))
        {
            Interval = interval;
            ArgumentName = argumentName;
        }
    }
}
