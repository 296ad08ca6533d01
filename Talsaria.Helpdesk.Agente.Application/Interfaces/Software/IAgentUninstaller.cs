/*
 * Asynchronously removes the agent and reports success as a bool.
 */
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Software
{
    public interface IAgentUninstaller
    {
        Task<bool> RemoveAgentAsync();
    }
}
