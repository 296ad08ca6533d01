using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.File;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.VNC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Domain.Config;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using System.Text.Json;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.VNC;

/// <summary>
/// Starts a VNC session on Windows: the service is installed when missing, the session's settings
/// are written to the ini file beside winvnc.exe, the service is started, and winvnc is told to
/// connect out to the repeater under the device's id, as x11vnc does on Linux.
/// </summary>
[ExcludeFromCodeCoverage]
[SupportedOSPlatform("Windows")]
public class VncOperations : IVncOperations
{
    private const string WIN_VNC = "winvnc.exe";
    private const string INI_FILE = "ultravnc.ini";
    private const int SERVICE_TIMEOUT = 60;

    private readonly IVncInstaller _vncInstaller;
    private readonly IIniFile _iniFile;
    private readonly IWindowsServiceManager _windowsServiceManager;
    private readonly IProcessHelper _processHelper;
    private readonly ILogger<VncOperations> _logger;
    private readonly string _vncDirectory;

    public VncOperations(IVncInstaller vncInstaller,
        IIniFile iniFile,
        IWindowsServiceManager windowsServiceManager,
        IProcessHelper processHelper,
        ICurrentProcess currentProcess,
        ISystemInfo systemInfo,
        ILogger<VncOperations> logger)
    {
        ArgumentNullException.ThrowIfNull(vncInstaller);
        ArgumentNullException.ThrowIfNull(iniFile);
        ArgumentNullException.ThrowIfNull(windowsServiceManager);
        ArgumentNullException.ThrowIfNull(processHelper);
        ArgumentNullException.ThrowIfNull(currentProcess);
        ArgumentNullException.ThrowIfNull(systemInfo);
        ArgumentNullException.ThrowIfNull(logger);

        _vncInstaller = vncInstaller;
        _iniFile = iniFile;
        _windowsServiceManager = windowsServiceManager;
        _processHelper = processHelper;
        _logger = logger;
        // The same folder the installer extracts to: RootDirectory\<architecture>.
        _vncDirectory = Path.Combine(currentProcess.RootDirectory, systemInfo.GetSystemArchitecture());
    }

    public async Task<bool> AdicionaClientAsync(AcessoRemoto sessao, int idDispositivo)
    {
        try
        {
            if (!_vncInstaller.EstaInstalado())
            {
                await _vncInstaller.InstalarServicoAsync();
            }

            var parameters = JsonSerializer.Deserialize<List<ParametrosVncFileDTO>>(sessao.ParametrosIniFile ?? "[]") ?? new List<ParametrosVncFileDTO>();
            foreach (var parameter in parameters)
            {
                _iniFile.WriteValue(Path.Combine(_vncDirectory, INI_FILE), parameter.Sessao, parameter.Propriedade, parameter.Conteudo);
            }

            _windowsServiceManager.StartService(SoftwareConfiguration.VNC_SERVICE_ORIGINAL, SERVICE_TIMEOUT);

            // winvnc hands the request to the running service; it is not waited for.
            _processHelper.LaunchProcess(Path.Combine(_vncDirectory, WIN_VNC),
                $"-autoreconnect ID:{idDispositivo} -connect {sessao.EnderecoRepeater}:{sessao.PortaRepeater}",
                0, out _, out _, out _);

            return true;
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Linguagem.Resources.MSG_FAILED_ADD_VNC_CLIENT);
            return false;
        }
    }
}
