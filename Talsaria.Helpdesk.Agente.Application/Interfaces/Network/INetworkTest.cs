/*
 * Checks general network availability and, asynchronously, whether a server IP is online; log
 * defaults to true.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Network
{
    public interface INetworkTest
    {
        bool IsNetworkAvailable();
        Task<bool> IsServerOnlineAsync(string ip, bool log = true);
    }
}
