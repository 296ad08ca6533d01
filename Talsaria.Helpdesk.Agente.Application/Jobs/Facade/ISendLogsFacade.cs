using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    /// <summary>
    /// Sends the agent's logs to the server.
    /// </summary>
    public interface ISendLogsFacade
    {
        Task SendLogsAsync();
    }
}
