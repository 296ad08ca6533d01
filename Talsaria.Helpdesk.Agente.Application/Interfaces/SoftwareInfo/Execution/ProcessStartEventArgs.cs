/*
 * Carries one ProcessStart value to event handlers, and the constructor stores it as given without
 * a null check.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Execution
{
    public class ProcessStartEventArgs : EventArgs
    {
        public ProcessStart Process { get; }
        public ProcessStartEventArgs(ProcessStart process)
        {
            Process = process;
        }
    }
}
