using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Domain.Config;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO.Abstractions;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Getscreen;

/// <summary>
/// Getscreen on Windows: the binary is shipped in the agent's tools folder and installs itself as
/// the "Remote connection Client" service; the installed version is read from the system's list of
/// installed programs.
/// </summary>
[ExcludeFromCodeCoverage]
[SupportedOSPlatform("Windows")]
public class WindowsGetscreenOperations : GetscreenOperations, IWindowsGetscreenOperations
{
    private const string UNINSTALL_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
    private const string SHORTCUT_NAME = "Getscreen.me.lnk";
    private const int SERVICE_TIMEOUT = 60;

    private readonly IWindowsCurrentProcess _currentProcess;
    private readonly IWindowsServiceManager _windowsServiceManager;
    private readonly IWindowsRegistry _windowsRegistry;

    public WindowsGetscreenOperations(
        IWindowsCurrentProcess currentProcess,
        IWindowsServiceManager windowsServiceManager,
        IWindowsRegistry windowsRegistry,
        IFileSystem fileSystem,
        IProcessHelper processHelper,
        ILogger<WindowsGetscreenOperations> logger)
        : base(fileSystem, processHelper, logger)
    {
        ArgumentNullException.ThrowIfNull(currentProcess);
        ArgumentNullException.ThrowIfNull(windowsServiceManager);
        ArgumentNullException.ThrowIfNull(windowsRegistry);

        _currentProcess = currentProcess;
        _windowsServiceManager = windowsServiceManager;
        _windowsRegistry = windowsRegistry;
    }

    public override ValueTask<bool> IsInstalledAsync()
    {
        return ValueTask.FromResult(_windowsServiceManager.GetServiceByName(SoftwareConfiguration.GETSCREEN_SERVICE_NAME) is not null);
    }

    public ValueTask StartAsync()
    {
        Logger.LogInformation(Resources.MSG_STARTING_GETSCREEN_SERVICE);
        _windowsServiceManager.StartService(SoftwareConfiguration.GETSCREEN_SERVICE_NAME, SERVICE_TIMEOUT);
        return ValueTask.CompletedTask;
    }

    public ValueTask StopAsync()
    {
        _windowsServiceManager.StopService(SoftwareConfiguration.GETSCREEN_SERVICE_NAME, SERVICE_TIMEOUT);
        return ValueTask.CompletedTask;
    }

    /// <summary>
    /// Registration runs only after a successful install.
    /// </summary>
    public async ValueTask<bool> InstallAndRegisterAndConfigureAsync(string user, string computerName)
    {
        Logger.LogInformation(Resources.MSG_INSTALL_REGISTER_CONFIGURE_GETSCREEN);

        return await InstallAsync() && await RegisterAndConfigureAsync(user, computerName);
    }

    /// <summary>
    /// The installer leaves a shortcut on the common desktop; users reach the tool through the
    /// agent, so it is removed.
    /// </summary>
    public async ValueTask RemoveShortcutAsync()
    {
        try
        {
            var shortcut = FileSystem.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory), SHORTCUT_NAME);
            if (FileSystem.File.Exists(shortcut))
                FileSystem.File.Delete(shortcut);
        }
        catch (Exception ex)
        {
            await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_REMOVE_GETSCREEN_SHORTCUT);
        }
    }

    /// <summary>
    /// True with the installed program's uninstall command when the shipped binary is newer than
    /// the installed one; false when it is not installed or not older.
    /// </summary>
    public async Task<(bool HasUpdate, string ErrorMessage)> HasUpdateAsync()
    {
        var installed = (await _windowsRegistry.GetAllKeysByNameAndValueAsync(UNINSTALL_KEY, "DisplayName", "DisplayVersion", "UninstallString"))
            .FirstOrDefault(x => x.TryGetValue("DisplayName", out var name) && string.Equals(Convert.ToString(name), SoftwareConfiguration.GETSCREEN_SERVICE_NAME, StringComparison.OrdinalIgnoreCase));

        if (installed is null || !Version.TryParse(Convert.ToString(installed.GetValueOrDefault("DisplayVersion")), out var installedVersion))
        {
            Logger.LogInformation(Resources.MSG_GETSCREEN_NOT_INSTALLED);
            return (false, string.Empty);
        }

        var hasUpdate = false;
        await DoActionOnFile(file =>
        {
            ProcessHelper.LaunchProcess(file, "-version", -1, out var standardOut, out _, out _);

            if (Version.TryParse(standardOut?.Trim(), out var updatedVersion))
            {
                Logger.LogInformation(Resources.MSG_VERSIONS_GETSCREEN, installedVersion, updatedVersion);
                hasUpdate = installedVersion.CompareTo(updatedVersion) < 0;
            }
        }, false);

        return (hasUpdate, Convert.ToString(installed.GetValueOrDefault("UninstallString")));
    }

    protected override string GetGetscreenDirectory() => _currentProcess.ToolsDirectory;

    protected override string GetGetscreenFileName() => "remote_connection.exe";

    protected override string GetLogsLineSeparator() => "\r\n";
}
