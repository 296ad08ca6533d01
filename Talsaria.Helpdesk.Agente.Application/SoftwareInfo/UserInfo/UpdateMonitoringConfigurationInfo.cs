/*
 * Pulls the monitoring configurations from the API, maps each one to a ConfiguracaoMonitoramento
 * entity, and stores it with add-or-update. Items are saved one at a time in API order. Any
 * exception stops the loop and is logged and saved to the database instead of thrown. Entries
 * stored before the failure stay stored, and the rest are skipped until the next call.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.UserInfo;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareInfo.UserInfo
{
    public class UpdateMonitoringConfigurationInfo : IUpdateMonitoringConfigurationInfo
    {
        private readonly IConfigurationAPI _configurationAPI;
        private readonly IMapper _mapper;
        private readonly IConfiguracaoMonitoramentoService _configuracaoMonitoramentoService;
        private readonly ILogger<UpdateMonitoringConfigurationInfo> _logger;

        public UpdateMonitoringConfigurationInfo(
            IConfigurationAPI configurationAPI,
            IConfiguracaoMonitoramentoService configuracaoMonitoramentoService,
            IMapper mapper,
            ILogger<UpdateMonitoringConfigurationInfo> logger)
        {
            ArgumentNullException.ThrowIfNull(configurationAPI);
            ArgumentNullException.ThrowIfNull(configuracaoMonitoramentoService);
            ArgumentNullException.ThrowIfNull(mapper);
            ArgumentNullException.ThrowIfNull(logger);

            _configurationAPI = configurationAPI;
            _configuracaoMonitoramentoService = configuracaoMonitoramentoService;
            _logger = logger;
            _mapper = mapper;
        }

        /// <inheritdoc/>
        public async Task UpdateConfigurationsAsync()
        {
            try
            {
                var configuracoesAPI = await _configurationAPI.GetMonitoringListAsync();

                // Each save is awaited before the next mapping starts, so at most one write is in
                // flight.
                foreach (var configuracao in configuracoesAPI)
                {
                    var entity = _mapper.Map<ConfiguracaoMonitoramento>(configuracao);

                    await _configuracaoMonitoramentoService.AddOrUpdateAsync(entity);
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed here, so callers always see the task complete
                // normally.
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_UPDATEMONITORINGSETTINGS_FAILURE);
            }
        }
    }
}
