/*
 * Asynchronously resolves an address string to a host name string.
 */
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Network
{
    public interface IDnsClient
    {
        Task<string> GetHostnameAsync(string address);
    }
}
