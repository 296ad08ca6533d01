using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the ConfiguracaoMonitoramento entity, one row per monitoring type.
    /// </summary>
    public class ConfiguracaoMonitoramentoService : GetAllAddOrUpdateService<ConfiguracaoMonitoramento>, IConfiguracaoMonitoramentoService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public ConfiguracaoMonitoramentoService(IConfiguracaoMonitoramentoRepository repository) : base(repository)
        {
        }

        /// <summary>
        /// Replaces the stored thresholds of the same monitoring type, or adds them.
        /// </summary>
        /// <inheritdoc/>
        public override async Task<int> AddOrUpdateAsync(ConfiguracaoMonitoramento entity)
        => await AddOrUpdateAsync(entity, configuration => configuration.Tipo == entity.Tipo);
    }
}
