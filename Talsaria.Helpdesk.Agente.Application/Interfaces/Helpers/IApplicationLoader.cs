using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers
{
    /// <summary>
    /// Starts one of the agent's own programs in the logged-on user's session.
    /// </summary>
    [SupportedOSPlatform("Windows")]
    public interface IApplicationLoader
    {
        /// <summary>
        /// The program is looked up in the agent's folder; false when it is not there or could not
        /// be started.
        /// </summary>
        bool Load(string applicationName, string arguments = null);
    }
}
