using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the ConexaoRede entity.
    /// </summary>
    public interface IConexaoRedeService : IGenericAddReadRemoveService<ConexaoRede>
    {
    }
}
