/*
 * Exception that carries a pipe name; it sets no message, so the default Exception text applies.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.Exceptions
{
    [ExcludeFromCodeCoverage]
    public class PipeTimeoutException : Exception
    {
        public string PipeName { get; private set; }

        public PipeTimeoutException(string pipeName)
        {
            this.PipeName = pipeName;
        }
    }
}
