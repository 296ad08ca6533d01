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
/// Handles a Getscreen remote-access request: the event becomes a domain request handed to the
/// Getscreen implementation, which asks consent when the server requests it.
/// </summary>
public class GetScreenWebSocketHandler : IEventWebSocketHandler
{
    private readonly IMapper _mapper;
    private readonly IRemoteAccessFactory _remoteAccessFactory;
    private readonly ILogger<GetScreenWebSocketHandler> _logger;

    public GetScreenWebSocketHandler(IRemoteAccessFactory remoteAccessFactory, IMapper mapper, ILogger<GetScreenWebSocketHandler> logger)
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
            await _remoteAccessFactory.GetRemoteAccess("GETSCREEN").AddClientWithPermission(request, eventoWebSocketDTO.dispositivo_id, eventoWebSocketDTO.solicita_permissao);
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_PERFORM_REMOTE_ACCESS);
        }
    }
}
