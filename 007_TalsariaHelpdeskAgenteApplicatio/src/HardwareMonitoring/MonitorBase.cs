using Talsaria.Helpdesk.Agente.Application.HardwareMonitoring.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.HardwareMonitoring
{
    /// <summary>
    /// Base of the monitors that IHardwareMonitorManager holds and runs together.
    /// </summary>
    public abstract class MonitorBase : IMonitorBase
    {
        public abstract Task<IEnumerable<MonitoramentoLog>> ExecuteAsync();
    }
}
