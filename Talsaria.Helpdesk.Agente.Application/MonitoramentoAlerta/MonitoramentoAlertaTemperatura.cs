using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta
{
    /// <summary>
    /// Alert on the processor temperature in degrees Celsius.
    /// </summary>
    public class MonitoramentoAlertaTemperatura : BaseMonitoramentoAlerta
    {
        private readonly IDeviceInfo _deviceInfo;

        public MonitoramentoAlertaTemperatura(IAlertaSituacaoService alertaSituacaoService, IDeviceInfo deviceInfo, ILogger<MonitoramentoAlertaTemperatura> logger)
            : base(alertaSituacaoService, logger)
        {
            ArgumentNullException.ThrowIfNull(deviceInfo);

            _deviceInfo = deviceInfo;
        }

        protected override TipoAlerta AlertType => TipoAlerta.TemperaturaAlta;

        protected override string FailureMessage => Resources.MSG_FAILED_CHECK_TEMPERATURE;

        protected override ConfiguracaoAlertaCondicaoUnicaDTO GetConfiguration(ConfiguracaoMultiplosAlertasDTO configuracao)
            => configuracao.configuracao_temperatura;

        protected override async Task<double?> GetValueAsync()
        {
            var temperature = await _deviceInfo.GetCelsiusTemperatureAsync();

            // Zero means the machine has no sensor (or is virtual), so there is nothing to judge.
            return temperature == 0 ? null : temperature;
        }

        protected override Task<Alerta> CreateAlertAsync(double value, int limit)
            => Task.FromResult(new Alerta
            {
                alerta_tipo_id = AlertType,
                gravidade_id = GravidadeAlerta.Critical,
                titulo = $"Temperatura acima de {limit}°C",
                descricao = $"Temperatura do processador em {value.ToFormatedFloat()}°C."
            });

        protected override Alerta CreateResolvedAlert(double value, int limit)
            => new Alerta
            {
                alerta_tipo_id = AlertType,
                gravidade_id = GravidadeAlerta.Success,
                titulo = $"Temperatura abaixo de {limit}°C",
                descricao = $"Temperatura do processador em {value.ToFormatedFloat()}°C."
            };
    }
}
