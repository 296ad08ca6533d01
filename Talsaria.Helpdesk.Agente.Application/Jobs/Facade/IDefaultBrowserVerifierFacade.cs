using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    /// <summary>
    /// Keeps the user's default browser in the agent's configuration.
    /// </summary>
    public interface IDefaultBrowserVerifierFacade
    {
        Task VerifyDefaultBrowserAsync();
    }
}
