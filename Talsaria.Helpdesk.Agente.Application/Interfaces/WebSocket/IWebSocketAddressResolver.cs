/*
 * Asynchronously resolves the WebSocket address string to connect to.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket
{
    public interface IWebSocketAddressResolver
    {
        Task<string> GetWebSocketAddress();
    }
}
