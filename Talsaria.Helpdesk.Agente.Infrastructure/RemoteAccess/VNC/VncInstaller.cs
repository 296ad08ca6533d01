/*
 * Installs, checks and removes the bundled VNC server as a Windows service. Paths to winvnc.exe
 * and its zip are fixed at construction from the root directory and the system architecture;
 * VerificaArquivoVNC extracts the zip when the executable is missing and throws if it is still
 * absent. InstalarServicoAsync clears any earlier install, installs, stops the service, sets it to
 * manual start and renames its display name, and EstaInstalado relies on that renamed display name
 * to detect the install.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.VNC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using System.IO.Abstractions;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.VNC;

[SupportedOSPlatform("Windows")]
public class VncInstaller : IVncInstaller
{
    #region Private Constants

    /// <summary>
    /// Timeout passed for the winvnc -install and -uninstall runs; INFINITE_TIMEOUT is used for the
    /// SC calls.
    /// </summary>
    private const int INSTALLATION_TIMEOUT = 300000;
    private const int INFINITE_TIMEOUT = -1;
    private const string WIN_VNC = "winvnc.exe";

    #endregion Private Constants

    #region Private Fields

    private readonly string _caminhoVNC;
    private readonly string _caminhoVNCZip;
    private readonly IFileSystem _fileSystem;
    private readonly IZipFile _zipFile;
    private readonly IProcessHelper _processHelper;
    private readonly ILogger<VncInstaller> _logger;
    private readonly IWindowsServiceManager _windowsServiceManager;
    private readonly ICurrentProcess _currentProcess;

    #endregion Private Fields

    #region Public Constructors

    public VncInstaller(ICurrentProcess currentProcess,
        IFileSystem fileSystem,
        ISystemInfo systemInfo,
        IProcessHelper processHelper,
        IZipFile zipFile,
        IWindowsServiceManager windowsServiceManager,
        ILogger<VncInstaller> logger)
    {
        ArgumentNullException.ThrowIfNull(currentProcess);
        ArgumentNullException.ThrowIfNull(fileSystem);
        ArgumentNullException.ThrowIfNull(systemInfo);
        ArgumentNullException.ThrowIfNull(processHelper);
        ArgumentNullException.ThrowIfNull(zipFile);
        ArgumentNullException.ThrowIfNull(windowsServiceManager);
        ArgumentNullException.ThrowIfNull(logger);

        _currentProcess = currentProcess;
        _fileSystem = fileSystem;
        _zipFile = zipFile;
        _processHelper = processHelper;
        _windowsServiceManager = windowsServiceManager;
        _logger = logger;

        var architecture = systemInfo.GetSystemArchitecture();

        // Example: with architecture x64 the executable is RootDirectory\x64\winvnc.exe and the
        // archive RootDirectory\x64\vnc-x64.zip. Extraction targets RootDirectory, so the archive
        // must hold its files under the architecture folder for the check after extraction to
        // pass.
        _caminhoVNC = Path.Combine(currentProcess.RootDirectory, architecture, WIN_VNC);
        _caminhoVNCZip = Path.Combine(currentProcess.RootDirectory, architecture, $"vnc-{architecture}.zip");
    }

    #endregion Public Constructors

    #region Public Methods

    public async ValueTask InstalarServicoAsync()
    {
        _logger.LogDebug(Linguagem.Resources.MSG_VNC_INSTALLATION_STARTED);

        VerificaArquivoVNC();

        // Runs -uninstall unconditionally, without the EstaInstalado check, so a previous service
        // is cleared before -install.
        InternalDesinstalarServico();

        _processHelper.LaunchProcess(_caminhoVNC,
            "-install",
            INSTALLATION_TIMEOUT,
            out var result,
            out var errors,
            out _);

        _logger.LogDebug(Linguagem.Resources.MSG_INSTALLATION_RESULT_ERRORS, _caminhoVNC, result, errors);

        // Stops the newly installed service, which is still found as uvnc_service here; its
        // display name is changed only afterwards.
        _windowsServiceManager.StopService("uvnc_service", 60);

        // Sets the service to start on demand, so it runs only when something starts it rather
        // than automatically.
        _processHelper.LaunchProcess("SC",
            "config uvnc_service start=demand",
            INFINITE_TIMEOUT,
            out result,
            out errors,
            out _);

        _logger.LogDebug(Linguagem.Resources.MSG_SERVICE_CHANGED_RESULT_ERRORS, result, errors);

        (result, errors) = await RenomearVNCAsync();

        _logger.LogDebug(Linguagem.Resources.MSG_SERVICE_RENAMED_RESULT_ERRORS, result, errors);
    }

    private async ValueTask<(string, string)> RenomearVNCAsync()
    {
        string resultado = "";
        string erros = "";

        // Renames only when a service with the name uvnc_service exists; otherwise both strings
        // stay empty and are logged as such.
        if ((await _windowsServiceManager.GetServicesAsync()).Any(a => a.Nome == "uvnc_service"))
        {
            _processHelper.LaunchProcess("SC",
            "config uvnc_service displayname=\"uvnc_service_talsaria\"",
            INFINITE_TIMEOUT,
            out resultado,
            out erros,
            out _);
        }

        return (resultado, erros);
    }

    public void DesinstalarServico()
    {
        // May extract the archive, and throws FileNotFoundException when winvnc.exe is still
        // missing, before the installed check is made.
        VerificaArquivoVNC();

        if (EstaInstalado())
        {
            InternalDesinstalarServico();
        }
    }

    public void VerificaArquivoVNC()
    {
        if (!_fileSystem.File.Exists(_caminhoVNC))
        {
            _logger.LogDebug(Linguagem.Resources.MSG_EXTRACTING_TO, _caminhoVNC, _currentProcess.RootDirectory);

            _zipFile.ExtractAll(_caminhoVNCZip, _currentProcess.RootDirectory, "ZIP_PASSWORD_PLACEHOLDER");

            if (!_fileSystem.File.Exists(_caminhoVNC))
            {
                throw new FileNotFoundException(string.Format(Linguagem.Resources.MSG_VNC_FILE_NOT_FOUND, _caminhoVNC));
            }
        }
    }

    public bool EstaInstalado()
    {
        // True only after RenomearVNCAsync has set this display name; an installed but unrenamed
        // service reads as not installed.
        return _windowsServiceManager.GetServiceByDisplayName("uvnc_service_talsaria") is not null;
    }

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// Runs winvnc.exe -uninstall; its result and errors are only logged, not checked.
    /// </summary>
    private void InternalDesinstalarServico()
    {
        _logger.LogDebug(Linguagem.Resources.MSG_VNC_UNINSTALLATION_STARTED);

        _processHelper.LaunchProcess(_caminhoVNC,
            "-uninstall",
            INSTALLATION_TIMEOUT,
            out var result,
            out var errors,
            out _);

        _logger.LogDebug(Linguagem.Resources.MSG_UNINSTALLATION_RESULT_ERRORS, _caminhoVNC, result, errors);
    }

    #endregion Private Methods
}
