/*
 * Declares a set of MonitorBase instances that callers add to and remove from, plus an
 * ExecuteAsync that returns MonitoramentoLog entries.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.HardwareMonitoring.Interfaces
{
    public interface IHardwareMonitorManager
    {
        void Add(MonitorBase monitor);
        void Remove(MonitorBase monitor);
        Task<IEnumerable<MonitoramentoLog>> ExecuteAsync();
    }
}
