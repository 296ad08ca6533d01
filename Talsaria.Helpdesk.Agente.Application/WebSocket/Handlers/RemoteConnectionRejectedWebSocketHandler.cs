using AutoMapper;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers;

/// <summary>
/// The user refused the session on the consent page: the refusal is reported and the session kept
/// as refused. Rejecting is the same for every kind of access, so the Getscreen one, which exists
/// on every platform, does it.
/// </summary>
public class RemoteConnectionRejectedWebSocketHandler : IEventWebSocketHandler
{
    private readonly IMapper _mapper;
    private readonly IRemoteAccessFactory _remoteAccessFactory;
    private readonly ILogger<RemoteConnectionRejectedWebSocketHandler> _logger;

    public RemoteConnectionRejectedWebSocketHandler(IRemoteAccessFactory remoteAccessFactory, IMapper mapper, ILogger<RemoteConnectionRejectedWebSocketHandler> logger)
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
            session.Status = StatusSessaoRemota.Recusada;

            _logger.LogInformation(Resources.MSG_REJECTING_SESSION, session.IdSessao);
            await _remoteAccessFactory.GetRemoteAccess("GETSCREEN").RejectSession(session);
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_REJECT_SESSION);
        }
    }
}
