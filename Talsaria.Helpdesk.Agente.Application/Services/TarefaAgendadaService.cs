using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the TarefaAgendada entity.
    /// </summary>
    public class TarefaAgendadaService : GenericAddReadRemoveService<TarefaAgendada>, ITarefaAgendadaService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public TarefaAgendadaService(ITarefaAgendadaRepository repository) : base(repository)
        {
        }

        /// <inheritdoc/>
        public async Task<int> UpdateAsync(TarefaAgendada tarefa)
        {
            Repository.Update(tarefa);
            return await Repository.SaveAsync();
        }
    }
}
