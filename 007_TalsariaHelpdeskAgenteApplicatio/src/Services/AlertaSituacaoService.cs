using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the AlertaSituacao entity.
    /// </summary>
    public class AlertaSituacaoService : GenericAddService<AlertaSituacao>, IAlertaSituacaoService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public AlertaSituacaoService(IAlertaSituacaoRepository repository) : base(repository)
        {
        }

        /// <inheritdoc/>
        public async Task<int> TruncateDataAsync()
        => await Repository.TruncateAsync();
    }
}
