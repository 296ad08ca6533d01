using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta
{
    /// <summary>
    /// Common rules of the single-limit alerts: a reading above the limit raises the alert once,
    /// and the first reading back within it resolves it. The last state of each alert type is kept
    /// in AlertaSituacao, so an alert is neither sent twice nor resolved before it was sent.
    /// </summary>
    public abstract class BaseMonitoramentoAlerta : IMonitoramentoAlerta
    {
        private readonly IAlertaSituacaoService _alertaSituacaoService;
        protected readonly ILogger<BaseMonitoramentoAlerta> Logger;

        protected BaseMonitoramentoAlerta(IAlertaSituacaoService alertaSituacaoService, ILogger<BaseMonitoramentoAlerta> logger)
        {
            ArgumentNullException.ThrowIfNull(alertaSituacaoService);
            ArgumentNullException.ThrowIfNull(logger);

            _alertaSituacaoService = alertaSituacaoService;
            Logger = logger;
        }

        /// <summary>
        /// Alert type sent and kept in AlertaSituacao.
        /// </summary>
        protected abstract TipoAlerta AlertType { get; }

        /// <summary>
        /// Message logged when the reading fails.
        /// </summary>
        protected abstract string FailureMessage { get; }

        /// <summary>
        /// This monitor's part of the server settings; null when the server sent none.
        /// </summary>
        protected abstract ConfiguracaoAlertaCondicaoUnicaDTO GetConfiguration(ConfiguracaoMultiplosAlertasDTO configuracao);

        /// <summary>
        /// Current reading, in the unit of the limit; null when the machine gives none.
        /// </summary>
        protected abstract Task<double?> GetValueAsync();

        protected abstract Task<Alerta> CreateAlertAsync(double value, int limit);

        protected abstract Alerta CreateResolvedAlert(double value, int limit);

        public async Task<IEnumerable<Alerta>> VerifyAsync(ConfiguracaoMultiplosAlertasDTO configuracao)
        {
            var configuracaoAlerta = configuracao is null ? null : GetConfiguration(configuracao);

            // A disabled alert is not checked at all, so an alert already sent stays open.
            if (configuracaoAlerta is null || !configuracaoAlerta.status_id)
                return Enumerable.Empty<Alerta>();

            try
            {
                var value = await GetValueAsync();

                if (!value.HasValue)
                    return Enumerable.Empty<Alerta>();

                var alerta = await VerifyStateAsync(value.Value, configuracaoAlerta.condicao_alerta);

                return alerta is null ? Enumerable.Empty<Alerta>() : new[] { alerta };
            }
            catch (Exception ex)
            {
                // A failure only skips this alert for this run; the other monitors still run.
                await Logger.LogErrorAndSaveToDB(ex, FailureMessage);
            }

            return Enumerable.Empty<Alerta>();
        }

        private async Task<Alerta> VerifyStateAsync(double value, int limit)
        {
            var lastState = await _alertaSituacaoService.GetLastAsync(AlertType);
            var open = lastState?.Situacao == EstadoAlerta.Erro;

            // Strictly greater: a reading equal to the limit is within it.
            if (value > limit)
            {
                if (open)
                    return null;

                var alerta = await CreateAlertAsync(value, limit);
                await SaveStateAsync(EstadoAlerta.Erro);
                Logger.LogInformation(Resources.MSG_ALERT_CREATED, alerta.titulo);
                return alerta;
            }

            // Only an alert that was sent is resolved; a reading within the limit with no open
            // alert changes nothing.
            if (!open)
                return null;

            var resolvido = CreateResolvedAlert(value, limit);
            await SaveStateAsync(EstadoAlerta.Sucesso);
            Logger.LogInformation(Resources.MSG_RESOLVED_ALERT_CREATED, resolvido.titulo);
            return resolvido;
        }

        private async Task SaveStateAsync(EstadoAlerta state)
        {
            await _alertaSituacaoService.AddAsync(new AlertaSituacao
            {
                AlertaTipoId = AlertType,
                Situacao = state,
                Data = DateTime.Now
            });
        }
    }
}
