using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the PassoMonitoramento entity.
    /// </summary>
    public interface IPassoMonitoramentoService : IGenericAddService<PassoMonitoramento>
    {
        /// <summary>
        /// Stores the step's progress; returns the number of rows written.
        /// </summary>
        Task<int> UpdateAsync(PassoMonitoramento entity);

        /// <summary>
        /// Removes every step of the given monitoring parameter; returns the number of rows removed.
        /// </summary>
        Task<int> RemoveAllAsync(int parametroMonitoramentoId);
    }
}
