using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;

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

        /// <summary>
        /// Latest state stored for the alert type and tag, or null when none was stored.
        /// </summary>
        Task<AlertaSituacao> GetLastAsync(TipoAlerta type, string tag = null);
    }
}
