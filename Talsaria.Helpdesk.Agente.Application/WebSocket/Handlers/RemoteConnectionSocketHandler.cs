/*
 * Starts a remote access session when a WebSocket event requests one. The event DTO is mapped to
 * an AcessoRemoto through AutoMapper. The remote access implementation is then obtained from the
 * factory under the key "VNC" and given the request, the device id and whether permission must be
 * asked. Failures in mapping or in the remote access call are logged and saved instead of
 * propagating.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers;

public class RemoteConnectionSocketHandler : IEventWebSocketHandler
{
    private readonly IMapper _mapper;
    private readonly IRemoteAccessFactory _remoteAccessFactory;
    private readonly ILogger<RemoteConnectionSocketHandler> _logger;
    
    public RemoteConnectionSocketHandler(IRemoteAccessFactory remoteAccessFactory, IMapper mapper, ILogger<RemoteConnectionSocketHandler> logger)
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
            // The device id and the permission flag are read straight from the event; only the
            // request object goes through the mapper.
            await _remoteAccessFactory.GetRemoteAccess("VNC").AddClientWithPermission(request, eventoWebSocketDTO.dispositivo_id, eventoWebSocketDTO.solicita_permissao);
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_PERFORM_REMOTE_ACCESS);
        }
    }
}
