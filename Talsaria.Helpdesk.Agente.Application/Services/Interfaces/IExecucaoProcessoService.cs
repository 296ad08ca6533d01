using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the ExecucaoProcesso entity.
    /// </summary>
    public interface IExecucaoProcessoService : IGetAllAddOrUpdateService<ExecucaoProcesso>
    {
        /// <summary>
        /// Removes every stored process execution; returns the number of rows removed.
        /// </summary>
        Task<int> TruncateDataAsync();
    }
}
