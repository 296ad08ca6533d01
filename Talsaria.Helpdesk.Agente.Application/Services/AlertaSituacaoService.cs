using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the AlertaSituacao entity.
    /// </summary>
    public class AlertaSituacaoService : GenericAddService<AlertaSituacao>, IAlertaSituacaoService
    {
        private readonly IAlertaSituacaoRepository _repository;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public AlertaSituacaoService(IAlertaSituacaoRepository repository) : base(repository)
        {
            _repository = repository;
        }

        /// <inheritdoc/>
        public async Task<int> TruncateDataAsync()
        => await Repository.TruncateAsync();

        /// <inheritdoc/>
        public async Task<AlertaSituacao> GetLastAsync(TipoAlerta type, string tag = null)
        => await _repository.GetLastAsync(type, tag);
    }
}
