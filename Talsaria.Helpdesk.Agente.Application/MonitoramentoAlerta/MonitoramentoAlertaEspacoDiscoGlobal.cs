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
    /// Alert on the percentage of the machine's whole storage in use. It is kept without a tag,
    /// apart from the per-drive alerts, which carry the drive name.
    /// </summary>
    public class MonitoramentoAlertaEspacoDiscoGlobal : BaseMonitoramentoAlerta
    {
        private readonly IDeviceInfo _deviceInfo;

        public MonitoramentoAlertaEspacoDiscoGlobal(IAlertaSituacaoService alertaSituacaoService, IDeviceInfo deviceInfo, ILogger<MonitoramentoAlertaEspacoDiscoGlobal> logger)
            : base(alertaSituacaoService, logger)
        {
            ArgumentNullException.ThrowIfNull(deviceInfo);

            _deviceInfo = deviceInfo;
        }

        protected override TipoAlerta AlertType => TipoAlerta.EspacoEmDisco;

        protected override string FailureMessage => Resources.MSG_FAILED_VERIFY_GLOBAL_DISK_SPACE;

        protected override ConfiguracaoAlertaCondicaoUnicaDTO GetConfiguration(ConfiguracaoMultiplosAlertasDTO configuracao)
            => configuracao.configuracao_espaco_em_disco;

        protected override async Task<double?> GetValueAsync()
        {
            var storage = await _deviceInfo.GetStorageInfoAsync();

            // No storage found gives no reading rather than a division by zero.
            if (storage is null || storage.Total == 0)
                return null;

            return storage.Used * 100d / storage.Total;
        }

        protected override async Task<Alerta> CreateAlertAsync(double value, int limit)
        {
            var storage = await _deviceInfo.GetStorageInfoAsync();

            return new Alerta
            {
                alerta_tipo_id = AlertType,
                gravidade_id = GravidadeAlerta.Critical,
                titulo = $"Espaço em disco utilizado acima de {limit}%",
                descricao = $"Espaço em disco utilizado em {value.ToFormatedFloat()}% ({storage.Free.FormattedByteToGB()} livres de {storage.Total.FormattedByteToGB()})."
            };
        }

        protected override Alerta CreateResolvedAlert(double value, int limit)
            => new Alerta
            {
                alerta_tipo_id = AlertType,
                gravidade_id = GravidadeAlerta.Success,
                titulo = $"Espaço em disco utilizado abaixo de {limit}%",
                descricao = $"Espaço em disco utilizado em {value.ToFormatedFloat()}%."
            };
    }
}
