using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers
{
    /// <summary>
    /// Restarts the agent's own systemd unit by supplying its name to the base handler.
    /// </summary>
    public class LinuxRestartServiceWebSocketHandler(ILogger<BaseRestartServiceWebSocketHandler> logger, IServiceRestarter serviceRestarter) : BaseRestartServiceWebSocketHandler(logger, serviceRestarter)
    {
        private const string TALSARIA_SERVICE_NAME = "Talsaria.Helpdesk.Agente.ServiceCore";

        protected override string GetServiceName()
        {
            return TALSARIA_SERVICE_NAME;
        }
    }
}
