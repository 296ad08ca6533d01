using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Processes;
using Talsaria.Helpdesk.Agente.Application.SilentInstall.Winget;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.IO;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Winget;

/// <summary>
/// For the agent running as a service: winget belongs to the logged-on user, so the agent's
/// PackageManager program is run in that user's session to ask for it.
/// </summary>
[SupportedOSPlatform("Windows")]
public class WingetServicePackageManagerAdapter : IWingetPackageManagerAdapter
{
    private const string PACKAGE_MANAGER = "Talsaria.Helpdesk.Agente.PackageManager.exe";
    private const uint CHECK_TIMEOUT = 60000;
    // The PackageManager program's exit code when winget was found.
    private const int SUCCESS = 0;

    private readonly IAdminServiceProcessHelper _adminServiceProcessHelper;
    private readonly ICurrentProcess _currentProcess;
    private readonly ILogger<WingetServicePackageManagerAdapter> _logger;

    public WingetServicePackageManagerAdapter(IAdminServiceProcessHelper adminServiceProcessHelper,
                                              ICurrentProcess currentProcess,
                                              ILogger<WingetServicePackageManagerAdapter> logger)
    {
        ArgumentNullException.ThrowIfNull(adminServiceProcessHelper, nameof(adminServiceProcessHelper));
        ArgumentNullException.ThrowIfNull(currentProcess, nameof(currentProcess));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _adminServiceProcessHelper = adminServiceProcessHelper;
        _currentProcess = currentProcess;
        _logger = logger;
    }

    /// <summary>
    /// False as well when nobody is logged on or the check could not run.
    /// </summary>
    public bool IsInstalled()
    {
        try
        {
            var path = Path.Combine(_currentProcess.RootDirectory, PACKAGE_MANAGER);
            var options = new ProcessOptions($"\"{path}\" -o CheckWinget", _currentProcess.RootDirectory)
            {
                Timeout = CHECK_TIMEOUT
            };

            return _adminServiceProcessHelper.LaunchProcess(options, out _, out _, out var exitCode) && exitCode == SUCCESS;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_ERROR_OCURRED, ex.Message);
            return false;
        }
    }
}
