/*
 * Moves the last-known execution of each process from the legacy data into the process execution
 * store. ConvertData clears the store, reads the legacy entries and hands each one to
 * AddOrUpdateAsync as an ExecucaoProcesso built from its name, start date, description, path and
 * version. Failures are logged and swallowed.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Installation;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces.Legacy;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Installation.Handlers;

public class LegacyLastProcessExecutionEntityConverterHandler : IEntityConverterHandler
{
    #region Attributes

    private readonly IExecucaoProcessoService _execucaoProcessoService;
    private readonly ILogger<LegacyLastProcessExecutionEntityConverterHandler> _logger;

    #endregion

    #region Constructor

    public LegacyLastProcessExecutionEntityConverterHandler(IExecucaoProcessoService execucaoProcessoService,
        ILogger<LegacyLastProcessExecutionEntityConverterHandler> logger)
    {

        ArgumentNullException.ThrowIfNull(execucaoProcessoService);
        ArgumentNullException.ThrowIfNull(logger);

        _execucaoProcessoService = execucaoProcessoService;
        _logger = logger;
    }

    #endregion

    #region IEntityConverterHandler Implementation

    /// <summary>
    /// The store is emptied before reading, so a failed read leaves it empty. An exception on one
    /// item skips the items after it but keeps those already saved.
    /// </summary>
    public async Task ConvertData(ITalsariaLegacyService service)
    {
        try
        {
            await _execucaoProcessoService.TruncateDataAsync();
            var list = await service.GetLastProcessesExecutionAsync();

            foreach (var item in list)
            {
                // DateTime.Parse reads DataInicio with the current culture. A null or unparseable
                // value throws, and the catch below ends the copy at that item.
                await _execucaoProcessoService.AddOrUpdateAsync(new ExecucaoProcesso(item.NomeProcesso, DateTime.Parse(item.DataInicio),
                    item.Descricao, item.Caminho, item.Versao));
            }
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_FAILED_COPY_PROCESSES_LASTEXECUTION);
        }
    }

    #endregion
}
