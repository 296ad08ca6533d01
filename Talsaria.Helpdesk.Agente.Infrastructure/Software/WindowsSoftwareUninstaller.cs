using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Application.Software;
using Talsaria.Helpdesk.Agente.Domain.Exceptions;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Software;

/// <summary>
/// Finds a program among the registry's uninstall entries and runs the uninstall command Windows
/// keeps for it.
/// </summary>
[SupportedOSPlatform("Windows")]
public class WindowsSoftwareUninstaller : IWindowsSoftwareUninstaller
{
    private const string UNINSTALL_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
    private const string DISPLAY_NAME = "DisplayName";
    private const string DISPLAY_VERSION = "DisplayVersion";
    private const string INSTALL_LOCATION = "InstallLocation";
    private const string PUBLISHER = "Publisher";
    private const string UNINSTALL_STRING = "UninstallString";
    private const string REGISTRY_KEY = "RegistryKey";
    private const string MSIEXEC = "msiexec";
    private const int UNINSTALL_TIMEOUT = 600000;

    private readonly IWindowsRegistry _windowsRegistry;
    private readonly IProcessHelper _processHelper;
    private readonly ILogger<WindowsSoftwareUninstaller> _logger;

    public WindowsSoftwareUninstaller(IWindowsRegistry windowsRegistry, IProcessHelper processHelper, ILogger<WindowsSoftwareUninstaller> logger)
    {
        ArgumentNullException.ThrowIfNull(windowsRegistry);
        ArgumentNullException.ThrowIfNull(processHelper);
        ArgumentNullException.ThrowIfNull(logger);

        _windowsRegistry = windowsRegistry;
        _processHelper = processHelper;
        _logger = logger;
    }

    /// <summary>
    /// The display name must match exactly and the publisher contain the company, both ignoring
    /// case.
    /// </summary>
    public async Task<ProgramaModel> GetSoftwareInformationAsync(string name, string company)
    {
        var keys = await _windowsRegistry.GetAllKeysByNameAndValueAsync(UNINSTALL_KEY, DISPLAY_NAME, DISPLAY_VERSION, INSTALL_LOCATION,
                                                                        PUBLISHER, UNINSTALL_STRING);
        var software = keys.FirstOrDefault(x => string.Equals(x.GetValueOrDefault(DISPLAY_NAME)?.ToString(), name, StringComparison.OrdinalIgnoreCase) &&
                                                (x.GetValueOrDefault(PUBLISHER)?.ToString()?.Contains(company, StringComparison.OrdinalIgnoreCase) ?? false));

        if (software is null)
        {
            throw new SoftwareNotFoundException(name);
        }

        return new ProgramaModel(software[DISPLAY_NAME].ToString(),
                                 null,
                                 software.GetValueOrDefault(DISPLAY_VERSION)?.ToString(),
                                 software.GetValueOrDefault(INSTALL_LOCATION)?.ToString(),
                                 software.GetValueOrDefault(PUBLISHER)?.ToString(),
                                 software.GetValueOrDefault(UNINSTALL_STRING)?.ToString(),
                                 software.GetValueOrDefault(REGISTRY_KEY)?.ToString());
    }

    /// <summary>
    /// The command line is split into the program (quoted or up to ".exe", else up to the first
    /// space) and its arguments, and the extra arguments follow them. An MSI entry usually says
    /// "MsiExec.exe /I{product}", which would repair the product, so /I becomes /X, the uninstall.
    /// A run that times out gives -1.
    /// </summary>
    public Task<int> UninstallSoftwareWithCommandAsync(string commandLine, string arguments)
    {
        var (program, programArguments) = SplitCommandLine(commandLine.Trim());

        if (program.Contains(MSIEXEC, StringComparison.OrdinalIgnoreCase))
        {
            programArguments = programArguments.Replace("/I{", "/X{", StringComparison.OrdinalIgnoreCase);
        }

        return Task.Run(() =>
        {
            _processHelper.LaunchProcess(program, $"{programArguments} {arguments}".Trim(), UNINSTALL_TIMEOUT, out _, out var errors, out var exitCode);
            _logger.LogInformation(Resources.MSG_UNINSTALLATION_RESULT_ERRORS, program, exitCode, errors);
            return exitCode;
        });
    }

    private static (string, string) SplitCommandLine(string commandLine)
    {
        int end;
        if (commandLine.StartsWith('"'))
        {
            end = commandLine.IndexOf('"', 1);
            return end < 0
                ? (commandLine.Trim('"'), string.Empty)
                : (commandLine.Substring(1, end - 1), commandLine.Substring(end + 1).Trim());
        }

        end = commandLine.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
        end = end < 0 ? commandLine.IndexOf(' ') : end + ".exe".Length;

        return end < 0 || end >= commandLine.Length
            ? (commandLine, string.Empty)
            : (commandLine.Substring(0, end), commandLine.Substring(end).Trim());
    }
}
