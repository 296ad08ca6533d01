using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta.Interfaces
{
    /// <summary>
    /// Checks the space of each drive named in the per-disk alert setting.
    /// </summary>
    public interface IMonitoramentoAlertaDisco
    {
        /// <summary>
        /// One alert or resolved alert (gravity Success) per drive whose state changed.
        /// </summary>
        Task<IEnumerable<Alerta>> VerifyAsync(ConfiguracaoAlertaDiscoDTO configuracao);
    }
}
