using Talsaria.Helpdesk.Infraestrutura.Args;
using Talsaria.Helpdesk.Model.Exceptions;
using System;

namespace Talsaria.Helpdesk.Infraestrutura.Sistema
{
    /// <summary>
    /// Monitora a execução de processos.
    /// </summary>
    public interface IProcessExecutionMonitor : IDisposable
    {
        /// <summary>
        /// Evento disparado quando um novo processo for iniciado.
        /// </summary>
        event EventHandler<ProcessStartEventArgs> ProcessStarted;
        /// <summary>
        /// Evento disparado quando há uma exeção no processo de monitoração.
        /// </summary>
        event EventHandler<ProcessStartInformationFailureException> ProcessStartError;

        /// <summary>
        /// Starts raising ProcessStarted for new processes; failures come through
        /// ProcessStartError.
        /// </summary>
        void Start();
        void Stop();
    }
}
