using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.SilentInstall
{
    /// <summary>
    /// Carries out one kind of silent install event and reports its result to the server.
    /// </summary>
    public interface ISilentInstallEventProcessor
    {
        Task ProcessAsync(SilentInstallEvent silentInstallEvent);
    }
}
