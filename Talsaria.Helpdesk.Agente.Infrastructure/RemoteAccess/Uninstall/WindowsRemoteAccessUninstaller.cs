/*
 * Removes both remote-access tools on Windows, Getscreen first and then VNC. Each removal runs in
 * its own try block, so a failure in one is logged and saved to the database and the other still
 * runs; UninstallRemoteAccessAsync itself never throws. Unlike the Unix version, Getscreen's
 * shortcut is removed before the program is uninstalled.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.VNC;
using System.Runtime.Versioning;

using static Talsaria.Helpdesk.Agente.Application.Extensions.DBLoggerExtensions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Uninstall;

[SupportedOSPlatform("Windows")]
public class WindowsRemoteAccessUninstaller : IRemoteAccessUninstaller
{
    #region Private Fields

    private readonly IWindowsGetscreenOperations _getscreenOperations;
    private readonly IVncInstaller _vncInstaller;
    private readonly ILogger<WindowsRemoteAccessUninstaller> _logger;

    #endregion Private Fields

    #region Public Constructors

    public WindowsRemoteAccessUninstaller(IWindowsGetscreenOperations getscreenOperations,
        IVncInstaller vncInstaller,
        ILogger<WindowsRemoteAccessUninstaller> logger)
    {
        ArgumentNullException.ThrowIfNull(getscreenOperations);
        ArgumentNullException.ThrowIfNull(vncInstaller);
        ArgumentNullException.ThrowIfNull(logger);

        _getscreenOperations = getscreenOperations;
        _vncInstaller = vncInstaller;
        _logger = logger;
    }

    #endregion Public Constructors

    #region Public Methods

    public async Task UninstallRemoteAccessAsync()
    {
        await RemoveGetscreen();
        await RemoveVNC();
    }

    #endregion Public Methods

    #region Private Methods

    private async Task RemoveGetscreen()
    {
        try
        {
            if (await _getscreenOperations.IsInstalledAsync())
            {
                _logger.LogInformation(Linguagem.Resources.MSG_REMOVING_GETSCREEN);

                // Only reached when IsInstalledAsync reports true; an exception from either call
                // skips the rest and is logged below.
                await _getscreenOperations.RemoveShortcutAsync();
                await _getscreenOperations.UninstallAsync();
            }
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Linguagem.Resources.MSG_FAILED_TO_REMOVE_GETSCREEN);
        }
    }

    private async Task RemoveVNC()
    {
        try
        {
            // EstaInstalado looks for the service by its renamed display name, so a VNC service
            // that was installed but never renamed is not removed here. DesinstalarServico may
            // also extract the VNC files first and throw if they are still missing, which the
            // catch below records.
            if (_vncInstaller.EstaInstalado())
            {
                _logger.LogInformation(Linguagem.Resources.MSG_REMOVING_VNC);

                _vncInstaller.DesinstalarServico();
            }
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Linguagem.Resources.MSG_FAILED_TO_REMOVE_VNC);
        }
    }

    #endregion Private Methods
}
