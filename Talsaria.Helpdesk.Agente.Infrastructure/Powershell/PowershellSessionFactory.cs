using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Application.Powershell.Interfaces;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Powershell;

/// <summary>
/// Each session gets its own WebSocket client.
/// </summary>
[SupportedOSPlatform("Windows")]
[ExcludeFromCodeCoverage]
public class PowershellSessionFactory : IPowershellSessionFactory
{
    private readonly IWebSocketFactory _webSocketFactory;
    private readonly ILoggerFactory _loggerFactory;

    public PowershellSessionFactory(IWebSocketFactory webSocketFactory, ILoggerFactory loggerFactory)
    {
        ArgumentNullException.ThrowIfNull(webSocketFactory);
        ArgumentNullException.ThrowIfNull(loggerFactory);

        _webSocketFactory = webSocketFactory;
        _loggerFactory = loggerFactory;
    }

    public IPowershellSession CreatePowershellSession()
        => new PowershellSession(_webSocketFactory.CreateOSWebSocket(), _loggerFactory.CreateLogger<PowershellSession>());
}
