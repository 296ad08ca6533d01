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
/// The user accepted a VNC session on the consent page: the connection is started and the
/// acceptance reported.
/// </summary>
public class RemoteConnectionAcceptedWebSocketHandler : IEventWebSocketHandler
{
    private readonly IMapper _mapper;
    private readonly IRemoteAccessFactory _remoteAccessFactory;
    private readonly ILogger<RemoteConnectionAcceptedWebSocketHandler> _logger;

    public RemoteConnectionAcceptedWebSocketHandler(IRemoteAccessFactory remoteAccessFactory, IMapper mapper, ILogger<RemoteConnectionAcceptedWebSocketHandler> logger)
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
            var session = _mapper.Map<AcessoRemoto>(eventoWebSocketDTO);
            await _remoteAccessFactory.GetRemoteAccess("VNC").TryAcceptSessionAsync(session, eventoWebSocketDTO.dispositivo_id);
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_PERFORM_REMOTE_ACCESS);
        }
    }
}
