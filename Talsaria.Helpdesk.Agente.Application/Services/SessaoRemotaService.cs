using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the remote sessions (AcessoRemoto entity).
    /// </summary>
    public class SessaoRemotaService : AddOrUpdateAsyncService<AcessoRemoto>, ISessaoRemotaService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public SessaoRemotaService(ISessaoRemotaRepository repository) : base(repository)
        {
        }

        /// <summary>
        /// Replaces the stored session with the same server session id, or adds it.
        /// </summary>
        /// <inheritdoc/>
        public override async Task<int> AddOrUpdateAsync(AcessoRemoto entity)
        => await AddOrUpdateAsync(entity, session => session.IdSessao == entity.IdSessao);
    }
}
