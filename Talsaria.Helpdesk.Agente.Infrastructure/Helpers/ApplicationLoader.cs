using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Impersonation;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.IO.Abstractions;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Helpers;

/// <summary>
/// Starts a program of the agent's folder on the logged-on user's desktop, so that its windows are
/// seen by the user and not by the service.
/// </summary>
[SupportedOSPlatform("Windows")]
public class ApplicationLoader : IApplicationLoader
{
    private readonly IWindowsImpersonate _windowsImpersonate;
    private readonly ICurrentProcess _currentProcess;
    private readonly IFileSystem _fileSystem;
    private readonly ILogger<ApplicationLoader> _logger;

    public ApplicationLoader(IWindowsImpersonate windowsImpersonate,
                             ICurrentProcess currentProcess,
                             IFileSystem fileSystem,
                             ILogger<ApplicationLoader> logger)
    {
        ArgumentNullException.ThrowIfNull(windowsImpersonate);
        ArgumentNullException.ThrowIfNull(currentProcess);
        ArgumentNullException.ThrowIfNull(fileSystem);
        ArgumentNullException.ThrowIfNull(logger);

        _windowsImpersonate = windowsImpersonate;
        _currentProcess = currentProcess;
        _fileSystem = fileSystem;
        _logger = logger;
    }

    /// <summary>
    /// The command line quotes the program's path, and the arguments follow it unchanged.
    /// </summary>
    public bool Load(string applicationName, string arguments = null)
    {
        var path = _fileSystem.Path.Combine(_currentProcess.RootDirectory, applicationName);

        if (!_fileSystem.File.Exists(path))
        {
            _logger.LogError(Resources.MSG_FILE_NOT_FOUND, path);
            return false;
        }

        try
        {
            return _windowsImpersonate.StartProcessAsCurrentUser(path,
                                                                 $"\"{path}\" {arguments}".TrimEnd(),
                                                                 _currentProcess.RootDirectory,
                                                                 true).Sucess;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_ERROR_OCURRED, ex.Message);
            return false;
        }
    }
}
