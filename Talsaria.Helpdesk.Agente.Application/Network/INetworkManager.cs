using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Network
{
    /// <summary>
    /// Reads the machine's network interfaces.
    /// </summary>
    public interface INetworkManager
    {
        Task<IEnumerable<ConexaoRede>> GetNetworkInterfacesAsync();
        /// <summary>
        /// Returns the network mask of the interface that has this IP address.
        /// </summary>
        string GetMask(string ip);
    }
}
