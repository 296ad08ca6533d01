using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the TarefaAgendada entity.
    /// </summary>
    public interface ITarefaAgendadaService : IGenericAddReadRemoveService<TarefaAgendada>
    {
        /// <summary>
        /// Saves the task over the stored one with its Id, days included.
        /// </summary>
        Task<int> UpdateAsync(TarefaAgendada tarefa);
    }
}
