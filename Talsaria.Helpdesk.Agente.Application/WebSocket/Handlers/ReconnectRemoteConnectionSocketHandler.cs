using AutoMapper;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers;

/// <summary>
/// Connects a VNC session again when the server asks to resume it; the user already agreed to the
/// session, so no consent is asked this time.
/// </summary>
public class ReconnectRemoteConnectionSocketHandler : IEventWebSocketHandler
{
    private readonly IMapper _mapper;
    private readonly IRemoteAccessFactory _remoteAccessFactory;
    private readonly ILogger<ReconnectRemoteConnectionSocketHandler> _logger;

    public ReconnectRemoteConnectionSocketHandler(IRemoteAccessFactory remoteAccessFactory, IMapper mapper, ILogger<ReconnectRemoteConnectionSocketHandler> logger)
    {
        ArgumentNullException.ThrowIfNull(mapper);
        ArgumentNullException.ThrowIfNull(remoteAccessFactory);
        ArgumentNullException.ThrowIfNull(logger);
        this._mapper = mapper;
        this._remoteAccessFactory = remoteAccessFactory;
        this._logger = logger;
    }

    public async Task HandleAsync(EventoWebSocketDTO eventoWebSocketDTO)
    {
        try
        {
            var request = _mapper.Map<AcessoRemoto>(eventoWebSocketDTO);
            await _remoteAccessFactory.GetRemoteAccess("VNC").AddClientWithPermission(request, eventoWebSocketDTO.dispositivo_id, false);
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_PERFORM_REMOTE_ACCESS);
        }
    }
}
