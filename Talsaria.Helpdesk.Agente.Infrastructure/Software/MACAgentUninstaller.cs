using System;
using System.IO.Abstractions;
using System.Linq;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Software;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Domain.Exceptions;
using Talsaria.Helpdesk.Agente.Infrastructure.Extensions;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Software;

/// <summary>
/// The agent comes as a .pkg; macOS has no uninstaller for those, so its folder is deleted and the
/// package receipt forgotten. The package is the one pkgutil says installed the agent's program.
/// </summary>
[SupportedOSPlatform("MacOS")]
public class MACAgentUninstaller : IAgentUninstaller
{
    public const string AGENT_PROGRAM = "Talsaria.Helpdesk.Agente.ServiceCore";
    private const string PACKAGE_ID = "pkgid:";

    private readonly ICurrentProcess _currentProcess;
    private readonly IFileSystem _fileSystem;
    private readonly IProcessHelper _processHelper;
    private readonly ILogger<MACAgentUninstaller> _logger;

    public MACAgentUninstaller(ICurrentProcess currentProcess, IFileSystem fileSystem, IProcessHelper processHelper, ILogger<MACAgentUninstaller> logger)
    {
        ArgumentNullException.ThrowIfNull(currentProcess, nameof(currentProcess));
        ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _currentProcess = currentProcess;
        _fileSystem = fileSystem;
        _processHelper = processHelper;
        _logger = logger;
    }

    /// <summary>
    /// Throws SoftwareNotFoundException when no package receipt holds the agent's program.
    /// </summary>
    public Task<bool> RemoveAgentAsync()
    {
        var program = _fileSystem.Path.Combine(_currentProcess.RootDirectory, AGENT_PROGRAM);

        // "pkgutil --file-info file" prints a "pkgid: com.example.agent" line per package.
        _processHelper.LaunchProcess("pkgutil", $"--file-info \"{program}\"", -1, out var info, out _, out _);
        var package = info.Split('\n').Select(x => x.Trim())
            .FirstOrDefault(x => x.StartsWith(PACKAGE_ID))?.Substring(PACKAGE_ID.Length).Trim();
        if (string.IsNullOrEmpty(package))
        {
            throw new SoftwareNotFoundException(AGENT_PROGRAM);
        }

        _logger.LogInformation(Resources.MSG_MAC_AGENT_REMOVAL, package, _currentProcess.RootDirectory);
        _fileSystem.DeleteDirectory(_currentProcess.RootDirectory);
        _processHelper.LaunchProcess("pkgutil", $"--forget {package}", -1, out var output, out var errors, out var exitCode);
        _logger.LogInformation(Resources.MSG_COMMAND_REMOVAL_RESULT, exitCode, output, errors);

        return Task.FromResult(exitCode == 0);
    }
}
