using Talsaria.Helpdesk.Agente.Application.DTOs;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta.Interfaces
{
    /// <summary>
    /// Watches the event log for the configured events and sends them to the server as alerts.
    /// </summary>
    public interface IMonitoramentoAlertaEventViewer
    {
        /// <summary>
        /// Starts or stops watching as the setting says, stores what was received and, once the
        /// send time has passed, sends the stored events.
        /// </summary>
        Task VerifyAsync(ConfiguracaoAlertaEventViewerDTO configuracao);
    }
}
