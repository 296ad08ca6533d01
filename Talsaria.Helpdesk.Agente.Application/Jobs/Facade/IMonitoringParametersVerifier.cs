using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    /// <summary>
    /// Brings the stored monitoring parameters in line with the list the server sends.
    /// </summary>
    public interface IMonitoringParametersVerifier
    {
        Task VerifyMonitoringParametersAsync(IEnumerable<ParametroMonitoramento> services);
    }
}
