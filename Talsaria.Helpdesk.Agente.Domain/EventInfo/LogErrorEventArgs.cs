/*
 * Immutable pair of an error message and an exception, both set once in the constructor without
 * null checks.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Domain.EventInfo
{
    public class LogErrorEventArgs
    {
        public string Message { get; }
        public Exception Exception { get; }

        public LogErrorEventArgs(string message, Exception exception)
        {
            Message = message;
            Exception = exception;
        }

    }
}
