using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware;
using Talsaria.Helpdesk.Agente.Application.Processes;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Runtime.Versioning;
using System.Text.Json;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.InstalledSoftware;

/// <summary>
/// Store applications are installed per user, so the agent's MetroAppListener program is run in the
/// logged-on user's session; it writes the applications as a JSON list of programs to the file given
/// with -f.
/// </summary>
[SupportedOSPlatform("Windows")]
public class WindowsMetroApplicationListener : IWindowsMetroApplicationListener
{
    private const string METRO_APP_LISTENER = "Talsaria.Helpdesk.Agente.MetroAppListener.exe";
    private const uint TIMEOUT = 120000;

    private readonly IAdminServiceProcessHelper _adminServiceProcessHelper;
    private readonly ICurrentProcess _currentProcess;
    private readonly IFileSystem _fileSystem;
    private readonly ILogger<WindowsMetroApplicationListener> _logger;

    public WindowsMetroApplicationListener(IAdminServiceProcessHelper adminServiceProcessHelper,
                                           ICurrentProcess currentProcess,
                                           IFileSystem fileSystem,
                                           ILogger<WindowsMetroApplicationListener> logger)
    {
        ArgumentNullException.ThrowIfNull(adminServiceProcessHelper, nameof(adminServiceProcessHelper));
        ArgumentNullException.ThrowIfNull(currentProcess, nameof(currentProcess));
        ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _adminServiceProcessHelper = adminServiceProcessHelper;
        _currentProcess = currentProcess;
        _fileSystem = fileSystem;
        _logger = logger;
    }

    /// <summary>
    /// The file goes to the shared temporary folder, where the user may write and the service read,
    /// and is deleted after reading. The program's exit code is not checked: a package whose date
    /// could not be read still comes in the list.
    /// </summary>
    public ValueTask<IEnumerable<ProgramaModel>> GetApplicationsAsync()
    {
        var outputFile = _fileSystem.Path.Combine(_fileSystem.Path.GetTempPath(), $"metroapps_{Guid.NewGuid():N}.json");
        var program = _fileSystem.Path.Combine(_currentProcess.RootDirectory, METRO_APP_LISTENER);

        try
        {
            var options = new ProcessOptions($"\"{program}\" -f \"{outputFile}\"", _currentProcess.RootDirectory)
            {
                Timeout = TIMEOUT
            };
            _adminServiceProcessHelper.LaunchProcess(options, out _, out var errors, out _);

            if (!_fileSystem.File.Exists(outputFile))
            {
                _logger.LogError(Resources.MSG_ERRORS, errors);
                return ValueTask.FromResult(Enumerable.Empty<ProgramaModel>());
            }

            var applications = JsonSerializer.Deserialize<List<ProgramaModel>>(_fileSystem.File.ReadAllText(outputFile));
            return ValueTask.FromResult<IEnumerable<ProgramaModel>>(applications ?? new List<ProgramaModel>());
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_READ_FILE_FAILURE, outputFile);
            return ValueTask.FromResult(Enumerable.Empty<ProgramaModel>());
        }
        finally
        {
            if (_fileSystem.File.Exists(outputFile))
            {
                _fileSystem.File.Delete(outputFile);
            }
        }
    }
}
