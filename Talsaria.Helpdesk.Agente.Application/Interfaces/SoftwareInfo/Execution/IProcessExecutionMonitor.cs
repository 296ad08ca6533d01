/*
 * Disposable monitor that raises ProcessStarted with ProcessStartEventArgs and ProcessStartError
 * with a ProcessStartInformationFailureException, controlled by Start and Stop. GetProcessRunning
 * returns the running processes and can refresh its list first when asked.
 */
using Talsaria.Helpdesk.Agente.Domain.Exceptions;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Execution
{
    public interface IProcessExecutionMonitor : IDisposable
    {
        event EventHandler<ProcessStartEventArgs> ProcessStarted;
        event EventHandler<ProcessStartInformationFailureException> ProcessStartError;
        void Start();
        void Stop();
        IEnumerable<ProcessStart> GetProcessRunning(bool updateCurrentProcessList = false);

    }
}
