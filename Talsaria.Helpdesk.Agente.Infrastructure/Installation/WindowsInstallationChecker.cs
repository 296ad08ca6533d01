/*
 * Prepares a Windows machine for installation by removing the previous agent after saving its
 * data. CheckPreInstallDependenciesAsync first asks the uninstaller for the installed software
 * entry by name and publisher. It then searches the Windows services for the legacy service. If
 * that service exists, it works out the install folder from the service path, stops both legacy
 * programs through the finalizer, copies data out of the legacy database, and always restores the
 * stopped executables in a finally block. It then runs a quiet uninstall, removes the desktop
 * shortcut for every user, and deletes the legacy database only when the copy finished. A
 * SoftwareNotFoundException is treated as nothing being installed.
 */
using Microsoft.Extensions.Logging;
using System.IO.Abstractions;
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.Installation;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Application.Software;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Uninstall;
using Talsaria.Helpdesk.Agente.Domain.Exceptions;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Installation;

[SupportedOSPlatform("Windows")]
public class WindowsInstallationChecker : IInstallationChecker
{
    #region Attributes

    /// <summary>
    /// The display name and publisher together identify the installed agent's uninstall entry.
    /// </summary>
    private const string SOFTWARE_NAME = "Agente Talsaria";
    private const string SOFTWARE_COMPANY = "Talsaria";
    /// <summary>
    /// This name is compared case-insensitively with each service's Apelido. It also forms the base
    /// name of the service executable.
    /// </summary>
    private const string LEGACY_SERVICE_NAME = "Talsaria.Helpdesk.Agente.Service";
    private const string LEGACY_SERVICE_TEMPOREAL_NAME = "Talsaria.Helpdesk.Agente.TempoReal";
    /// <summary>
    /// The legacy database and shortcut are looked up by these fixed names. The database is
    /// expected to sit in the same folder as the service executable.
    /// </summary>
    private const string DATABASE_NAME = "Talsaria.Helpdesk.Data.db";
    private const string DESKTOP_LINK = "Client Helpdesk.lnk";

    private readonly ILegacySoftwareConverter _legacySoftwareConverter;
    private readonly ILegacySoftwareFinalizer _legacySoftwareFinalizer;
    private readonly IWindowsSoftwareUninstaller _agentUninstaller;
    private readonly ILogger<WindowsInstallationChecker> _logger;
    private readonly IWindowsServiceManager _windowsServiceManager;
    private readonly IFileSystem _fileSystem;
    private readonly IDesktopIconRemover _desktopIconRemover;

    #endregion

    #region Constructor

    public WindowsInstallationChecker(ILegacySoftwareConverter legacySoftwareConverter,
        ILegacySoftwareFinalizer legacyProcessFinalizer,
        IWindowsSoftwareUninstaller agentUninstaller,
        IWindowsServiceManager windowsServiceManager,
        IFileSystem fileSystem,
        ILogger<WindowsInstallationChecker> logger,
        IDesktopIconRemover desktopIconRemover)
    {
        ArgumentNullException.ThrowIfNull(legacySoftwareConverter);
        ArgumentNullException.ThrowIfNull(legacyProcessFinalizer);
        ArgumentNullException.ThrowIfNull(agentUninstaller);
        ArgumentNullException.ThrowIfNull(windowsServiceManager);
        ArgumentNullException.ThrowIfNull(fileSystem);
        ArgumentNullException.ThrowIfNull(logger);
        ArgumentNullException.ThrowIfNull(desktopIconRemover);

        this._legacySoftwareConverter = legacySoftwareConverter;
        this._legacySoftwareFinalizer = legacyProcessFinalizer;
        this._agentUninstaller = agentUninstaller;
        this._windowsServiceManager = windowsServiceManager;
        this._fileSystem = fileSystem;
        this._logger = logger;
        this._desktopIconRemover = desktopIconRemover;
    }

    #endregion

    #region IInstallationChecker Implementation

    public async Task CheckPreInstallDependenciesAsync()
    {
        try
        {
            // This flag guards the final database deletion, so the legacy data is removed only
            // after a conversion that ran to completion.
            var isDataFromLegacyCopied = false;
            // Any SoftwareNotFoundException raised here or later in the try skips every remaining
            // step, including migration and uninstall.
            var softwareToUninstall = await _agentUninstaller.GetSoftwareInformationAsync(SOFTWARE_NAME, SOFTWARE_COMPANY);
            // If no service matches, legacyService is null and the whole migration block is
            // skipped. The uninstall then runs on its own.
            var legacyService = (await _windowsServiceManager.GetServicesAsync()).FirstOrDefault(x => string.Equals(x.Apelido, LEGACY_SERVICE_NAME,
                StringComparison.OrdinalIgnoreCase));

            if (legacyService != null)
            {
                _logger.LogInformation(Resources.MSG_LEGACY_APPLICATION_FOUND);
                // Quotes are trimmed before the directory is taken. For example,
                // "C:\Agente\svc.exe" in quotes gives C:\Agente.
                var legacyDirectory = _fileSystem.Path.GetDirectoryName(legacyService.Caminho.TrimStart('"').TrimEnd('"'));
                var databasePath = _fileSystem.Path.Combine(legacyDirectory, DATABASE_NAME);
                var serviceExe = _fileSystem.Path.Combine(legacyDirectory, $"{LEGACY_SERVICE_NAME}.exe");
                var serviceTempoRealExe = _fileSystem.Path.Combine(legacyDirectory, $"{LEGACY_SERVICE_TEMPOREAL_NAME}.exe");

                // If conversion throws, the finally still restores the executables. The exception
                // then leaves the method, so neither the uninstall nor the database removal runs.
                // Handlers that log and swallow their own errors still let the flag become true.
                try
                {
                    // Both legacy programs are stopped before the database is read.
                    _legacySoftwareFinalizer.TerminateSoftware(LEGACY_SERVICE_NAME, serviceExe);
                    _legacySoftwareFinalizer.TerminateSoftware(LEGACY_SERVICE_TEMPOREAL_NAME, serviceTempoRealExe);

                    await _legacySoftwareConverter.ConvertDataFromOldApplication(databasePath);
                    isDataFromLegacyCopied = true;
                }
                finally
                {
                    // The rollback puts back whatever the finalizer renamed, whether or not the
                    // copy succeeded.
                    _legacySoftwareFinalizer.RollBack();
                }

            }

            _logger.LogInformation(Resources.MSG_REMOVING_SOFTWARE, SOFTWARE_NAME);
            // The uninstall command stored for the found software runs with quiet and no-restart
            // switches.
            await _agentUninstaller.UninstallSoftwareWithCommandAsync(softwareToUninstall.ComandoDesinstalacao, "/quiet /norestart");

            _desktopIconRemover.RemoveIconForAllUsers(DESKTOP_LINK);

            // Deletion comes last, after the uninstall and icon removal have succeeded, and only
            // when data was copied.
            if (isDataFromLegacyCopied)
                _legacySoftwareConverter.RemoveDatabase();
        }
        catch (SoftwareNotFoundException)
        {
            // Only this exception type is caught here. Any other failure propagates to the caller.
            _logger.LogInformation(Resources.MSG_SOFTWARE_NOT_INSTALLED, SOFTWARE_NAME);
        }
    }

    #endregion
}
