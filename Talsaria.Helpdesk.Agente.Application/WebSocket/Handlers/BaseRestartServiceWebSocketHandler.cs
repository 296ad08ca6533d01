/*
 * Restarts a service when its WebSocket event arrives, taking the service name from the
 * overridable GetServiceName. The event payload is not read. Any exception from getting the name
 * or restarting is logged and saved rather than passed back to the dispatcher, so other handlers
 * for the same event still run.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Application.Interfaces.WebSocket;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.WebSocket.Handlers;

public class BaseRestartServiceWebSocketHandler : IEventWebSocketHandler
{
    private readonly ILogger<BaseRestartServiceWebSocketHandler> _logger;
    private readonly IServiceRestarter _serviceRestarter;
    
    public BaseRestartServiceWebSocketHandler(ILogger<BaseRestartServiceWebSocketHandler> logger, IServiceRestarter serviceRestarter)
    {
        ArgumentNullException.ThrowIfNull(logger);
        ArgumentNullException.ThrowIfNull(serviceRestarter);
        this._logger = logger;
        _serviceRestarter = serviceRestarter;
    }

    public async Task HandleAsync(EventoWebSocketDTO eventoWebSocketDTO)
    {
        try
        {
            _logger.LogInformation(Resources.MSG_RESTARTING_APPLICATION_TO_APPLY_UPDATE);
            var serviceName = GetServiceName();

            await _serviceRestarter.RestartService(serviceName);
        }
        catch (Exception ex)
        {
            this._logger.LogErrorAndSaveToDB(ex, Resources.MSG_UPDATE_FAILED);
        }
    }

    /// <summary>
    /// Subclasses override this to name the service to restart;
    /// WindowsRestartServiceWebSocketHandler returns its fixed service name.
    /// </summary>
    protected virtual string GetServiceName()
    {
        return "";
    }
}
