/*
 * Removes an older VNC installation on Windows, found by its service name uvnc_service_m. When
 * that service exists, winvnc.exe in the tools directory is run first with -kill and then with
 * -uninstall, each through ExecuteCommand, which logs the process output. If the service is absent
 * nothing happens; if the executable is missing an error is logged and saved instead. Any
 * exception is logged and saved, never rethrown.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.VNC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using System.IO.Abstractions;
using System.Runtime.Versioning;

using static Talsaria.Helpdesk.Agente.Application.Extensions.DBLoggerExtensions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.VNC;

[SupportedOSPlatform("Windows")]
public class OldVncUninstaller(IWindowsServiceManager windowsServiceManager,
    IWindowsCurrentProcess windowsCurrentProcess,
    IFileSystem fileSystem,
    IProcessHelper processHelper,
    ILogger<OldVncUninstaller> logger) : IOldVncUninstaller
{
    #region Private Constants

    private const string OLD_VNC_SERVICE = "uvnc_service_m";
    private const string WIN_VNC = "winvnc.exe";

    #endregion Private Constants

    #region Private Fields

    private readonly IWindowsServiceManager _windowsServiceManager = windowsServiceManager ?? throw new ArgumentNullException(nameof(windowsServiceManager));
    private readonly IWindowsCurrentProcess _windowsCurrentProcess = windowsCurrentProcess ?? throw new ArgumentNullException(nameof(windowsCurrentProcess));
    private readonly IFileSystem _fileSystem = fileSystem ?? throw new ArgumentNullException(nameof(fileSystem));
    private readonly IProcessHelper _processHelper = processHelper ?? throw new ArgumentNullException(nameof(processHelper));
    private readonly ILogger<OldVncUninstaller> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    #endregion Private Fields

    #region Public Methods

    public async Task RemoveOldVersionAsync()
    {
        try
        {
            if (_windowsServiceManager.GetServiceByName(OLD_VNC_SERVICE) is not null)
            {
                _logger.LogInformation(Linguagem.Resources.MSG_STARTING_UNINSTALLATION_OLD_VNC);

                var caminhoVNC = _fileSystem.Path.Combine(_windowsCurrentProcess.ToolsDirectory, WIN_VNC);

                if (_fileSystem.File.Exists(caminhoVNC))
                {
                    // Both commands always run in this order; ExecuteCommand does not throw on
                    // error output, so errors from -kill do not prevent -uninstall.
                    await ExecuteCommand(caminhoVNC, "-kill");
                    await ExecuteCommand(caminhoVNC, "-uninstall");

                    _logger.LogInformation(Linguagem.Resources.MSG_OLD_VNC_REMOVED);
                }
                else
                {
                    // Only logs the missing path; the old service is left in place.
                    await _logger.LogErrorAndSaveToDB(Linguagem.Resources.MSG_FILE_NOT_FOUND, caminhoVNC);
                }
            }
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Linguagem.Resources.MSG_FAILED_REMOVE_OLD_VNC);
        }
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// Runs the process with a timeout of -1 and discards the third output. Non-empty error text is
    /// logged as an error and saved to the database, and non-empty result text is logged as
    /// information; a null or empty string in either is skipped.
    /// </summary>
    private async ValueTask ExecuteCommand(string path, string args)
    {
        _processHelper.LaunchProcess(path, args, -1, out var resultado, out var erros, out _);

        if (!string.IsNullOrEmpty(erros))
        {
            await _logger.LogErrorAndSaveToDB(Linguagem.Resources.MSG_ERRORS, erros);
        }

        if (!string.IsNullOrEmpty(resultado))
        {
            _logger.LogInformation(Linguagem.Resources.MSG_RESULT, resultado);
        }
    }

    #endregion Private Methods
}
