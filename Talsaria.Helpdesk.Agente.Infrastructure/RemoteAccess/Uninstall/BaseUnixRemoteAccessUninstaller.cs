/*
 * Removes the Getscreen remote-access tool on Unix-like systems: UninstallRemoteAccessAsync asks
 * IGetscreenOperations whether it is installed, and only then logs and uninstalls it. Any
 * exception from the check or the uninstall is logged and saved through LogErrorAndSaveToDB and
 * not rethrown, so callers never see a failure. T only sets the logger category.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;

using static Talsaria.Helpdesk.Agente.Application.Extensions.DBLoggerExtensions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Uninstall;

public abstract class BaseUnixRemoteAccessUninstaller<T>(
        IGetscreenOperations getscreenOperations,
        ILogger<T> logger) : IRemoteAccessUninstaller where T : class
{
    private readonly IGetscreenOperations _getscreenOperations = getscreenOperations;
    private readonly ILogger<T> _logger = logger;

    public async Task UninstallRemoteAccessAsync()
    {
        try
        {

            if (await _getscreenOperations.IsInstalledAsync())
            {
                _logger.LogInformation(Linguagem.Resources.MSG_REMOVING_GETSCREEN);

                await _getscreenOperations.UninstallAsync();
            }
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Linguagem.Resources.MSG_FAILED_TO_REMOVE_GETSCREEN);
        }
    }
}
