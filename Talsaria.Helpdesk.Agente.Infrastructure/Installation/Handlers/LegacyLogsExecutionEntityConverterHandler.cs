/*
 * Appends the legacy agent's recent log messages to the current log store. Unlike the other
 * converter handlers, it does not truncate first, so existing log entries are kept and the legacy
 * ones are added after them. Errors are logged and not rethrown.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Installation;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces.Legacy;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Installation.Handlers;

public class LegacyLogsExecutionEntityConverterHandler : IEntityConverterHandler
{
    #region Attributes

    private readonly ILogService _logService;
    private readonly ILogger<LegacyLogsExecutionEntityConverterHandler> _logger;

    #endregion

    #region Constructor

    public LegacyLogsExecutionEntityConverterHandler(ILogService logService,
        ILogger<LegacyLogsExecutionEntityConverterHandler> logger)
    {
        ArgumentNullException.ThrowIfNull(logService);
        ArgumentNullException.ThrowIfNull(logger);

        _logService = logService;
        _logger = logger;
    }

    #endregion

    #region IEntityConverterHandler Implementation

    /// <summary>
    /// With an empty legacy list nothing is written. An exception stops at the failing message and
    /// keeps the ones already added.
    /// </summary>
    public async Task ConvertData(ITalsariaLegacyService service)
    {
        try
        {
            var lastLogs = await service.GetLastLogsAsync();

            foreach (var item in lastLogs)
            {
                // Only the message text is carried over; every other field of the new Log comes
                // from its constructor.
                await _logService.AddAsync(new Talsaria.Helpdesk.Agente.Domain.Entities.Log(item.Mensagem));
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_FAILED_COPY_LOGS);
        }
    }

    #endregion
}
