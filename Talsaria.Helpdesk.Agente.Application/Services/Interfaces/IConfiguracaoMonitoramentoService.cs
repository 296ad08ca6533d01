using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the ConfiguracaoMonitoramento entity.
    /// </summary>
    public interface IConfiguracaoMonitoramentoService : IGetAllAddOrUpdateService<ConfiguracaoMonitoramento>
    {
    }
}
