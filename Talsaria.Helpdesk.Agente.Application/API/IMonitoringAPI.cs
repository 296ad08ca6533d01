/*
 * Declares one asynchronous call that takes a batch of MonitoramentoLogDTO entries and returns no
 * result.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IMonitoringAPI
    {
        Task SaveLogsAsync(IEnumerable<MonitoramentoLogDTO> logs);
    }
}
