using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the ConexaoRede entity.
    /// </summary>
    public class ConexaoRedeService : GenericAddReadRemoveService<ConexaoRede>, IConexaoRedeService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public ConexaoRedeService(IConexaoRedeRepository repository) : base(repository)
        {
        }
    }
}
