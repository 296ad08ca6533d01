using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces.Legacy;
using Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;
using Talsaria.Helpdesk.Agente.Domain.Repository.Legacy;

namespace Talsaria.Helpdesk.Agente.Application.Services.Legacy
{
    /// <summary>
    /// Service over the former agent's database, read through ILegacyRepository.
    /// </summary>
    public class TalsariaLegacyService : ITalsariaLegacyService
    {
        private readonly ILegacyRepository _repository;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository of the former database.</param>
        public TalsariaLegacyService(ILegacyRepository repository)
        {
            ArgumentNullException.ThrowIfNull(repository);
            _repository = repository;
        }

        /// <inheritdoc/>
        public void SetDatabasePath(string path)
        => _repository.SetDatabasePath(path);

        /// <inheritdoc/>
        public async Task<Configuracao> GetConfiguracaoAsync()
        => await _repository.GetConfigurationAsync();

        /// <inheritdoc/>
        public async Task<IEnumerable<ExecucaoProcesso>> GetLastProcessesExecutionAsync()
        => await _repository.GetLastProcessesExecutionAsync();

        /// <inheritdoc/>
        public async Task<IEnumerable<LogDado>> GetLastLogsAsync()
        => await _repository.GetLastLogsAsync();

        /// <inheritdoc/>
        public async Task<IEnumerable<AlertaSituacao>> GetAlertsAsync()
        => await _repository.GetAlertsAsync();

        /// <inheritdoc/>
        public async Task<IEnumerable<EventLog>> GetEventLogsAsync()
        => await _repository.GetEventLogsAsync();

        /// <inheritdoc/>
        public void RemoveDatabase()
        => _repository.RemoveDatabase();
    }
}
