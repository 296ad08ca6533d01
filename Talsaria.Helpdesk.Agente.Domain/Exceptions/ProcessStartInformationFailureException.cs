using System;

namespace Talsaria.Helpdesk.Agente.Domain.Exceptions
{
    /// <summary>
    /// Representa um erro ocorrido durante a resolução do caminho do processo.
    /// </summary>
    public class ProcessStartInformationFailureException : Exception
    {
        /// <summary>
        /// Nome do processo.
        /// </summary>
        public string ProcessName { get; }

        /// <summary>
        /// Exceção original.
        /// </summary>
        public Exception Error { get; }

        /// <summary>
        /// The base message stays the default. The cause is kept in Error, not InnerException, so
        /// handlers must read Error to see it.
        /// </summary>
        public ProcessStartInformationFailureException(string processName, Exception error)
        {
            ProcessName = processName;
            Error = error;
        }
    }
}
