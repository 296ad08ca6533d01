using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta.Interfaces
{
    /// <summary>
    /// Runs every alert monitor against the server's alert settings.
    /// </summary>
    public interface IMonitoramentoAlertaManager
    {
        /// <summary>
        /// A null setting skips the monitors that read it.
        /// </summary>
        Task<UltimosAlertas> VerifyAsync(ConfiguracaoMultiplosAlertasDTO configuracao, ConfiguracaoAlertaDiscoDTO configuracaoDisco);
    }
}
