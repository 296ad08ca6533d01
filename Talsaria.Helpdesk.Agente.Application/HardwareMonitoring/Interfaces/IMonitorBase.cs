/*
 * Declares one async method that returns MonitoramentoLog entries, the same shape as the manager's
 * ExecuteAsync.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.HardwareMonitoring.Interfaces
{
    public interface IMonitorBase
    {
        Task<IEnumerable<MonitoramentoLog>> ExecuteAsync();
    }
}
