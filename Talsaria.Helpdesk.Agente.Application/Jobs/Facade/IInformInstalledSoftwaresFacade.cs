using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Jobs.Facade
{
    /// <summary>
    /// Tells the server which programs were installed, removed or changed since the last time.
    /// </summary>
    public interface IInformInstalledSoftwaresFacade
    {
        Task InformInstalledSoftwaresAsync();
    }
}
