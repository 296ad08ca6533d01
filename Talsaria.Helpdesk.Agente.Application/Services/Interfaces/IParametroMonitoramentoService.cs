using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the ParametroMonitoramento entity.
    /// </summary>
    public interface IParametroMonitoramentoService : IGenericAddReadRemoveService<ParametroMonitoramento>
    {
        /// <summary>
        /// Stores whether the parameter is finished; returns the number of rows written.
        /// </summary>
        Task<int> UpdateAsync(ParametroMonitoramento entity);
    }
}
