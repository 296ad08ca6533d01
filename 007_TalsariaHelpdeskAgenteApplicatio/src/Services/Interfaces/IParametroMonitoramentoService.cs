using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the ParametroMonitoramento entity.
    /// </summary>
    public interface IParametroMonitoramentoService : IGenericAddReadRemoveService<ParametroMonitoramento>
    {
    }
}
