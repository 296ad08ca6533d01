using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the AlertaSituacao entity.
    /// </summary>
    public interface IAlertaSituacaoService : IGenericAddService<AlertaSituacao>
    {
        /// <summary>
        /// Removes every stored alert state; returns the number of rows removed.
        /// </summary>
        Task<int> TruncateDataAsync();
    }
}
