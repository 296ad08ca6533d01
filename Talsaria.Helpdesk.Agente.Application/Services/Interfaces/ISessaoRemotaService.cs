using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the remote sessions (AcessoRemoto entity).
    /// </summary>
    public interface ISessaoRemotaService : IAddOrUpdateAsyncService<AcessoRemoto>
    {
    }
}
