using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Memory;
using Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta
{
    /// <summary>
    /// Runs the added monitors in order, then the per-drive monitor, and splits what they return
    /// into alerts to send and alerts to resolve.
    /// </summary>
    public class MonitoramentoAlertaManager : IMonitoramentoAlertaManager
    {
        private readonly List<IMonitoramentoAlerta> _monitoramentos = new List<IMonitoramentoAlerta>();
        private readonly IMonitoramentoAlertaDisco _monitoramentoAlertaDisco;
        private readonly IGCManager _gcManager;

        public MonitoramentoAlertaManager(IMonitoramentoAlertaDisco monitoramentoAlertaDisco, IGCManager gcManager)
        {
            ArgumentNullException.ThrowIfNull(monitoramentoAlertaDisco);
            ArgumentNullException.ThrowIfNull(gcManager);

            _monitoramentoAlertaDisco = monitoramentoAlertaDisco;
            _gcManager = gcManager;
        }

        public void Add(IMonitoramentoAlerta monitoramentoAlerta)
        {
            _monitoramentos.Add(monitoramentoAlerta);
        }

        public async Task<UltimosAlertas> VerifyAsync(ConfiguracaoMultiplosAlertasDTO configuracao, ConfiguracaoAlertaDiscoDTO configuracaoDisco)
        {
            var alertas = new List<Alerta>();

            foreach (var monitoramento in _monitoramentos)
            {
                alertas.AddRange(await monitoramento.VerifyAsync(configuracao));
            }

            alertas.AddRange(await _monitoramentoAlertaDisco.VerifyAsync(configuracaoDisco));

            // The readings list every process of the machine; the manager decides whether enough
            // time has passed to collect what they left behind.
            await _gcManager.TryCollectAsync();

            return new UltimosAlertas
            {
                AlertasResolvidos = alertas.Where(x => x.gravidade_id == GravidadeAlerta.Success).ToList(),
                AlertasErros = alertas.Where(x => x.gravidade_id != GravidadeAlerta.Success).ToList()
            };
        }
    }
}
