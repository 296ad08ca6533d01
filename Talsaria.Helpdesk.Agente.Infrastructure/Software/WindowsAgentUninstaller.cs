using System;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Software;
using Talsaria.Helpdesk.Agente.Application.Software;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Software;

/// <summary>
/// Runs the agent's own uninstall command, as Windows lists it among the installed programs, quietly
/// and without restarting.
/// </summary>
[SupportedOSPlatform("Windows")]
public class WindowsAgentUninstaller : IAgentUninstaller
{
    /// <summary>
    /// The name and company the agent is installed under, as WindowsInstallationChecker looks it up.
    /// </summary>
    private const string SOFTWARE_NAME = "Agente Talsaria";
    private const string SOFTWARE_COMPANY = "Talsaria";
    private const string UNINSTALL_ARGUMENTS = "/quiet /norestart";

    private readonly IWindowsSoftwareUninstaller _windowsSoftwareUninstaller;
    private readonly ILogger<WindowsAgentUninstaller> _logger;

    public WindowsAgentUninstaller(IWindowsSoftwareUninstaller windowsSoftwareUninstaller, ILogger<WindowsAgentUninstaller> logger)
    {
        ArgumentNullException.ThrowIfNull(windowsSoftwareUninstaller, nameof(windowsSoftwareUninstaller));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _windowsSoftwareUninstaller = windowsSoftwareUninstaller;
        _logger = logger;
    }

    /// <summary>
    /// GetSoftwareInformationAsync throws SoftwareNotFoundException when the agent is not listed.
    /// </summary>
    public async Task<bool> RemoveAgentAsync()
    {
        var software = await _windowsSoftwareUninstaller.GetSoftwareInformationAsync(SOFTWARE_NAME, SOFTWARE_COMPANY);

        _logger.LogInformation(Resources.MSG_STARTING_SOFTWARE_REMOVAL, software.Nome);
        var exitCode = await _windowsSoftwareUninstaller.UninstallSoftwareWithCommandAsync(software.ComandoDesinstalacao, UNINSTALL_ARGUMENTS);
        _logger.LogInformation(Resources.MSG_COMMAND_REMOVAL_RESULT, exitCode, string.Empty, string.Empty);

        return exitCode == 0;
    }
}
