/*
 * Chooses the WebSocket client implementation for the machine the agent runs on, asking the
 * injected operating-system info for the platform and Windows version each time a client is
 * created.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Application.OperatingSystem;
using System.Runtime;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.WebSocket;

public class WebSocketFactory : IWebSocketFactory
{
    private readonly IOperatingSystemInfo _operatingSystemInfo;
    public WebSocketFactory(IOperatingSystemInfo operatingSystemInfo)
    {
        ArgumentNullException.ThrowIfNull(operatingSystemInfo, nameof(operatingSystemInfo));

        _operatingSystemInfo = operatingSystemInfo;
    }
    public IEventWebSocketClient CreateOSWebSocket()
    {
        // Non-Windows systems and Windows 8 or later get EventWebSocketClient; only a Windows
        // version older than 8 falls through to WebSocketSharpClient.
        if (_operatingSystemInfo.IsWindows8OrHigher() || !_operatingSystemInfo.IsWindows())
        {
            return new EventWebSocketClient();
        }
        else
        {
            return new WebSocketSharpClient();
        }
    }
}
