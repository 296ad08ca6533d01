using AutoMapper;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Application.Jobs.Facade;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers;

/// <summary>
/// Scans the network of the device's internal address with the parameters the server sent; the
/// facade reports progress, devices and the end of the scan.
/// </summary>
public class NetworkScanWebSocketHandler(INetworkScannerFacade networkScannerFacade, ISystemInfo systemInfo, IMapper mapper, ILogger<NetworkScanWebSocketHandler> logger) : IEventWebSocketHandler
{
    private readonly INetworkScannerFacade _networkScannerFacade = networkScannerFacade ?? throw new ArgumentNullException(nameof(networkScannerFacade));
    private readonly ISystemInfo _systemInfo = systemInfo ?? throw new ArgumentNullException(nameof(systemInfo));
    private readonly IMapper _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    private readonly ILogger<NetworkScanWebSocketHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    public async Task HandleAsync(EventoWebSocketDTO eventoWebSocketDTO)
    {
        try
        {
            var ip = await _systemInfo.GetInternalIPAsync();
            // Missing parameters give a null map, which the facade reads as no scan requested.
            var parameters = _mapper.Map<NetworkScanParameters>(eventoWebSocketDTO.parametros_escaneamento_rede);

            await _networkScannerFacade.ExecuteScanAsync(ip, parameters);
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_HANDLER_NETWORK_SCAN_FAILURE);
        }
    }

    /// <summary>
    /// A scan still running is cancelled when the agent stops.
    /// </summary>
    public void NotifyToStop()
    {
        _networkScannerFacade.Cancel();
    }
}
