using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the TarefaAgendada entity.
    /// </summary>
    public interface ITarefaAgendadaService : IGenericAddReadRemoveService<TarefaAgendada>
    {
    }
}
