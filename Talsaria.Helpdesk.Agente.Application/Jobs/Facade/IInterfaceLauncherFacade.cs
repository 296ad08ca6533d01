using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    /// <summary>
    /// Keeps the agent's interface open in the logged-in user's session.
    /// </summary>
    public interface IInterfaceLauncherFacade
    {
        Task LaunchInterfaceAsync();
    }
}
