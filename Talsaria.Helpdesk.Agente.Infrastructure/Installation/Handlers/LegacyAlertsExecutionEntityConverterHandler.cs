/*
 * Copies alert status records from the legacy data source into the current alert store, replacing
 * what the store held before. ConvertData empties the store, reads every legacy alert, maps each
 * one to an AlertaSituacao and adds it one at a time. Any exception is logged and not rethrown, so
 * the caller goes on to its next handler.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Installation;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces.Legacy;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Installation.Handlers;

public class LegacyAlertsExecutionEntityConverterHandler : IEntityConverterHandler
{
    #region Attributes

    private readonly IAlertaSituacaoService _alertaSituacaoService;
    private readonly ILogger<LegacyAlertsExecutionEntityConverterHandler> _logger;

    #endregion

    #region Constructor

    public LegacyAlertsExecutionEntityConverterHandler(IAlertaSituacaoService alertaSituacaoService,
        ILogger<LegacyAlertsExecutionEntityConverterHandler> logger)
    {
        ArgumentNullException.ThrowIfNull(alertaSituacaoService);
        ArgumentNullException.ThrowIfNull(logger);

        _alertaSituacaoService = alertaSituacaoService;
        _logger = logger;
    }

    #endregion

    #region IEntityConverterHandler Implementation

    /// <summary>
    /// The store is truncated before the legacy read, so if that read fails the store is left
    /// empty. A failure part-way through the loop keeps the rows added so far and skips the rest,
    /// because the catch wraps the whole loop.
    /// </summary>
    public async Task ConvertData(ITalsariaLegacyService service)
    {
        try
        {
            await _alertaSituacaoService.TruncateDataAsync();
            var list = await service.GetAlertsAsync();

            foreach (var item in list)
            {
                // Enum fields go through an int cast, so each legacy numeric code becomes the enum
                // member with the same number. Convert.ToDateTime throws on a Data value it cannot
                // convert, which ends the copy through the catch.
                await _alertaSituacaoService.AddAsync(new AlertaSituacao
                {
                    AlertaTipoId = (TipoAlerta)(int)item.AlertaTipoId.Value,
                    Data = Convert.ToDateTime(item.Data),
                    Id = (int)item.AlertaTipoId.Value,
                    Situacao = (EstadoAlerta)(int)item.Situacao.Value,
                    Tag = item.Tag,
                });
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_FAILED_COPY_ALERTS);
        }
    }

    #endregion
}
