/*
 * Rebuilds the event log store from the legacy event records. ConvertData clears the store,
 * fetches all legacy event logs and adds one EventLog per record, turning the legacy numeric sent
 * flag into a bool. Errors are logged and not rethrown, so a failure never stops the caller.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Installation;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces.Legacy;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Installation.Handlers;

public class LegacyEventViewerEntityConverterHandler : IEntityConverterHandler
{
    #region Attributes

    private readonly IEventLogService _eventLogService;
    private readonly ILogger<LegacyEventViewerEntityConverterHandler> _logger;

    #endregion

    #region Constructor

    public LegacyEventViewerEntityConverterHandler(IEventLogService eventLogService,
        ILogger<LegacyEventViewerEntityConverterHandler> logger)
    {
        ArgumentNullException.ThrowIfNull(eventLogService);
        ArgumentNullException.ThrowIfNull(logger);

        _eventLogService = eventLogService;
        _logger = logger;
    }

    #endregion

    #region IEntityConverterHandler Implementation

    /// <summary>
    /// Truncating first means nothing from before survives, even if the legacy read then fails.
    /// Records added before an exception stay in place.
    /// </summary>
    public async Task ConvertData(ITalsariaLegacyService service)
    {
        try
        {
            await _eventLogService.TruncateDataAsync();
            var list = await service.GetEventLogsAsync();

            foreach (var item in list)
            {
                // The sent flag maps null and 0 to false and any other value to true. For example,
                // 1 gives true and 2 also gives true. Id and RecordId are narrowed to int.
                await _eventLogService.AddAsync(new EventLog(
                    (int)item.Id.Value,
                    (int)item.RecordId.Value,
                    item.Data,
                    item.Source,
                    item.Mensagem,
                    item.IsEnviado == null ? false :
                        item.IsEnviado == 0 ? false : true));
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_FAILED_COPY_EVENTVIEWER_LOGS);
        }
    }

    #endregion
}
