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
    /// Alert on the percentage of RAM in use; the alert lists the programs using the most memory.
    /// </summary>
    public class MonitoramentoAlertaMemoriaRAM : BaseMonitoramentoAlerta
    {
        private readonly IDeviceInfo _deviceInfo;

        public MonitoramentoAlertaMemoriaRAM(IAlertaSituacaoService alertaSituacaoService, IDeviceInfo deviceInfo, ILogger<MonitoramentoAlertaMemoriaRAM> logger)
            : base(alertaSituacaoService, logger)
        {
            ArgumentNullException.ThrowIfNull(deviceInfo);

            _deviceInfo = deviceInfo;
        }

        protected override TipoAlerta AlertType => TipoAlerta.UsoDeMemoriaRam;

        protected override string FailureMessage => Resources.MSG_FAILED_CHECK_RAM_MEMORY;

        protected override ConfiguracaoAlertaCondicaoUnicaDTO GetConfiguration(ConfiguracaoMultiplosAlertasDTO configuracao)
            => configuracao.configuracao_memoria_ram;

        protected override async Task<double?> GetValueAsync()
            => await _deviceInfo.GetRAMUsagePercentAsync();

        protected override async Task<Alerta> CreateAlertAsync(double value, int limit)
        {
            var programas = await _deviceInfo.GetSoftwaresHighMemoryAsync(5);

            return new Alerta
            {
                alerta_tipo_id = AlertType,
                gravidade_id = GravidadeAlerta.Critical,
                titulo = $"Uso de memória RAM acima de {limit}%",
                descricao = $"Uso de memória RAM em {value.ToFormatedFloat()}%. Programas com maior consumo: "
                    + string.Join("; ", programas.Select(x => x.FormatToAlert()))
            };
        }

        protected override Alerta CreateResolvedAlert(double value, int limit)
            => new Alerta
            {
                alerta_tipo_id = AlertType,
                gravidade_id = GravidadeAlerta.Success,
                titulo = $"Uso de memória RAM abaixo de {limit}%",
                descricao = $"Uso de memória RAM em {value.ToFormatedFloat()}%."
            };
    }
}
