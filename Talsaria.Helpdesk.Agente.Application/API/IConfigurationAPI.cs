/*
 * Declares one asynchronous read that returns a List of ConfiguracaoMonitoramentoDTO entries.
 */
using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.API
{
    public interface IConfigurationAPI
    {
        Task<List<ConfiguracaoMonitoramentoDTO>> GetMonitoringListAsync();
    }
}
