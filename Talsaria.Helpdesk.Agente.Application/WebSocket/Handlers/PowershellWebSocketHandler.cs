using AutoMapper;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Application.Powershell.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers;

/// <summary>
/// Opens a remote PowerShell session on the WebSocket address the event names; the session manager
/// runs it in the background, so the event socket is not held up.
/// </summary>
public class PowershellWebSocketHandler(IPowershellMultiSessionManager powershellMultiSessionManager, IMapper mapper, ILogger<PowershellWebSocketHandler> logger) : IEventWebSocketHandler
{
    private readonly IPowershellMultiSessionManager _powershellMultiSessionManager = powershellMultiSessionManager ?? throw new ArgumentNullException(nameof(powershellMultiSessionManager));
    private readonly IMapper _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
    private readonly ILogger<PowershellWebSocketHandler> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    public async Task HandleAsync(EventoWebSocketDTO eventoWebSocketDTO)
    {
        try
        {
            var connection = _mapper.Map<PowershellConnection>(eventoWebSocketDTO.conexao_powershell);
            _logger.LogInformation(Resources.MSG_POWERSHELL_START_SESSION, connection.Id);
            _powershellMultiSessionManager.StartSession(connection);
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_ERROR_POWERSHELL_CONNECTION);
        }
    }
}
