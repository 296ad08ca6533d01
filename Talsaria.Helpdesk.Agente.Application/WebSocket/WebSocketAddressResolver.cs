using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Talsaria.Helpdesk.Agente.Application.Config;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket;

/// <summary>
/// The event socket's address: the company's url_websocket, stored with the personalization, or
/// else TalsariaServer:HostWebSocket; the device token goes in the query so the server knows which
/// device connected.
/// </summary>
public class WebSocketAddressResolver : IWebSocketAddressResolver
{
    private readonly TalsariaServerConfiguration _serverConfiguration;
    private readonly IPersonalizacaoService _personalizacaoService;
    private readonly IConfiguracaoService _configuracaoService;
    private readonly ILogger<WebSocketAddressResolver> _logger;

    public WebSocketAddressResolver(IOptions<TalsariaServerConfiguration> serverConfiguration,
                                    IPersonalizacaoService personalizacaoService,
                                    IConfiguracaoService configuracaoService,
                                    ILogger<WebSocketAddressResolver> logger)
    {
        ArgumentNullException.ThrowIfNull(serverConfiguration);
        ArgumentNullException.ThrowIfNull(personalizacaoService);
        ArgumentNullException.ThrowIfNull(configuracaoService);
        ArgumentNullException.ThrowIfNull(logger);

        _serverConfiguration = serverConfiguration.Value;
        _personalizacaoService = personalizacaoService;
        _configuracaoService = configuracaoService;
        _logger = logger;
    }

    public async Task<string> GetWebSocketAddress()
    {
        var personalization = await _personalizacaoService.GetAsync();
        var address = string.IsNullOrEmpty(personalization?.UrlWebSocket)
            ? _serverConfiguration.HostWebSocket
            : personalization.UrlWebSocket;

        var configuration = await _configuracaoService.GetAsync();
        var separator = address?.Contains('?') == true ? "&" : "?";
        var result = $"{address}{separator}token={Uri.EscapeDataString(configuration?.Token ?? string.Empty)}";

        _logger.LogInformation(Resources.MSG_WEBSOCKET_URL, address);
        return result;
    }
}
