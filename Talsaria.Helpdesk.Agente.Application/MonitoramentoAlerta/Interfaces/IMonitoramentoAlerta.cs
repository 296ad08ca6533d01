using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta.Interfaces
{
    /// <summary>
    /// Checks one resource against its alert setting.
    /// </summary>
    public interface IMonitoramentoAlerta
    {
        /// <summary>
        /// Returns the alert to send when the limit is first crossed, the resolved alert (gravity
        /// Success) when the reading is back within it, and nothing otherwise.
        /// </summary>
        Task<IEnumerable<Alerta>> VerifyAsync(ConfiguracaoMultiplosAlertasDTO configuracao);
    }
}
