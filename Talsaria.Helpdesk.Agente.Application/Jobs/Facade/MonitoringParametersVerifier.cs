/*
 * Brings the stored monitoring parameters in line with a supplied set. It loads every stored
 * parameter and compares both sets with ParametroMonitoramentoEqualityComparer. Stored entries
 * missing from the supplied set are removed along with their steps, and only then are the new
 * entries added with their steps. Any failure is logged and saved to the database instead of being
 * thrown.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Comparers;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    public class MonitoringParametersVerifier : IMonitoringParametersVerifier
    {
        private readonly IParametroMonitoramentoService _parametroMonitoramentoService;
        private readonly IPassoMonitoramentoService _passoMonitoramentoService;
        private readonly ILogger<MonitoringParametersVerifier> _logger;

        public MonitoringParametersVerifier(
            IParametroMonitoramentoService parametroMonitoramentoService,
            IPassoMonitoramentoService passoMonitoramentoService,
            ILogger<MonitoringParametersVerifier> logger)
        {
            ArgumentNullException.ThrowIfNull(parametroMonitoramentoService);
            ArgumentNullException.ThrowIfNull(passoMonitoramentoService);
            ArgumentNullException.ThrowIfNull(logger);

            _parametroMonitoramentoService = parametroMonitoramentoService;
            _passoMonitoramentoService = passoMonitoramentoService;
            _logger = logger;
        }

        /// <summary>
        /// A null services argument makes Except throw, and the catch below logs that error.
        /// </summary>
        public async Task VerifyMonitoringParametersAsync(IEnumerable<ParametroMonitoramento> services)
        {
            try
            {
                var dataBaseServices = await _parametroMonitoramentoService.GetAllAsync(false);
                // For example, with supplied {A, B} and stored {B, C}, added is {A} and removed is
                // {C}; B matches on both sides and is left alone. ToList fixes both lists before
                // the database changes.
                var added = services.Except(dataBaseServices, new ParametroMonitoramentoEqualityComparer()).ToList();
                var removed = dataBaseServices.Except(services, new ParametroMonitoramentoEqualityComparer()).ToList();
                await RemoveEntries(removed);
                await AddEntries(added);
            }
            catch (Exception ex)
            {
                // A failure part-way stops the remaining removals or additions, and work already
                // done is not undone.
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_VERIFY_MONITORING_PARAMETERS);
            }
        }

        private async Task AddEntries(IEnumerable<ParametroMonitoramento> added)
        {
            foreach (var p in added)
            {
                _logger.LogInformation(Resources.MSG_NEW_MONITORING_PARAMETER_ADDED, p.NomeServico);
                await AddParameter(p);
            }
        }

        private async Task AddParameter(ParametroMonitoramento parametro)
        {
            // A new parameter is always saved as unfinished, whatever value it arrived with.
            parametro.Finalizado = false;
            var id = await _parametroMonitoramentoService.AddAsync(parametro);
            // Steps are saved only when the add returns a positive id.
            if (id > 0)
            {
                if (!parametro.Passos.Any())
                    return;
                foreach (var step in parametro.Passos)
                {
                    // Each step is linked to its saved parent, and its verification restarts from
                    // now with a total of zero, unfinished.
                    step.ParametroMonitoramento = parametro;
                    step.InicioVerificacao = DateTime.Now;
                    step.SetTotalVerificacao(0);
                    step.Finalizado = false;
                    await _passoMonitoramentoService.AddAsync(step);
                }
            }
        }

        private async Task RemoveEntries(IEnumerable<ParametroMonitoramento> removed)
        {
            foreach (var p in removed)
            {
                await RemoveParameter(p);
            }
        }

        private async Task RemoveParameter(ParametroMonitoramento parameter)
        {
            _logger.LogDebug(Resources.MSG_REMOVING_MONITORING_PARAMETER_FROM_DATABASE, parameter.Id);
            // The steps are removed by the parameter's Id after the parameter itself is removed.
            await _parametroMonitoramentoService.RemoveAsync(parameter);
            await _passoMonitoramentoService.RemoveAllAsync(parameter.Id);
        }
    }
}
