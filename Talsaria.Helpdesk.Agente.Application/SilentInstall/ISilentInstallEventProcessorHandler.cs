using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.SilentInstall
{
    /// <summary>
    /// Hands each queued silent install event to what the platform has for it.
    /// </summary>
    public interface ISilentInstallEventProcessorHandler
    {
        /// <summary>
        /// False when the event could not be taken now and should be tried again later.
        /// </summary>
        Task<bool> ProcessEventAsync(SilentInstallEvent silentInstallEvent);
    }
}
