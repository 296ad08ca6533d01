using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta
{
    /// <summary>
    /// Alert on processor load; the alert lists the programs using the most processor time.
    /// </summary>
    public class MonitoramentoAlertaProcessamento : BaseMonitoramentoAlerta
    {
        private readonly IDeviceInfo _deviceInfo;

        public MonitoramentoAlertaProcessamento(IAlertaSituacaoService alertaSituacaoService, IDeviceInfo deviceInfo, ILogger<MonitoramentoAlertaProcessamento> logger)
            : base(alertaSituacaoService, logger)
        {
            ArgumentNullException.ThrowIfNull(deviceInfo);

            _deviceInfo = deviceInfo;
        }

        protected override TipoAlerta AlertType => TipoAlerta.UsoDeCPU;

        protected override string FailureMessage => Resources.MSG_FAILED_CHECK_PROCESSING;

        protected override ConfiguracaoAlertaCondicaoUnicaDTO GetConfiguration(ConfiguracaoMultiplosAlertasDTO configuracao)
            => configuracao.configuracao_uso_cpu;

        protected override async Task<double?> GetValueAsync()
        {
            // Where the platform reports usage summed over the cores, the factor brings it back to
            // a share of the whole processor.
            double divisionFactor = Math.Max(1u, await _deviceInfo.GetCpuUsageDivisionFactorAsync());

            return await _deviceInfo.GetCpuUsagePercentAsync() / divisionFactor;
        }

        protected override async Task<Alerta> CreateAlertAsync(double value, int limit)
        {
            var programas = await _deviceInfo.GetSoftwaresHighCPUAsync(5);

            return new Alerta
            {
                alerta_tipo_id = AlertType,
                gravidade_id = GravidadeAlerta.Critical,
                titulo = $"Uso de CPU acima de {limit}%",
                descricao = $"Uso de CPU em {value.ToFormatedFloat()}%. Programas com maior consumo: "
                    + string.Join("; ", programas.Select(x => x.FormatToAlert()))
            };
        }

        protected override Alerta CreateResolvedAlert(double value, int limit)
            => new Alerta
            {
                alerta_tipo_id = AlertType,
                gravidade_id = GravidadeAlerta.Success,
                titulo = $"Uso de CPU abaixo de {limit}%",
                descricao = $"Uso de CPU em {value.ToFormatedFloat()}%."
            };
    }
}
