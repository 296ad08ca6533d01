/*
 * Declares one async listing of monitors; the using alias binds Monitor to the Linux domain model
 * type.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;
using System.Threading.Tasks;
using Monitor = Talsaria.Helpdesk.Agente.Domain.Model.Linux.Monitor;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface IXdpyinfoParser
    {
        Task<IEnumerable<Monitor>> ListMonitorsAsync();
    }
}
