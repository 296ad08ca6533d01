using System;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Software;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Domain.Exceptions;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Software;

/// <summary>
/// The agent comes as a .deb (LinuxAgentUpdate installs it with dpkg -i), so it is removed with
/// dpkg -r. The package is the one dpkg says installed the agent's program, in the agent's folder.
/// </summary>
[SupportedOSPlatform("Linux")]
public class LinuxAgentUninstaller : IAgentUninstaller
{
    public const string AGENT_PROGRAM = "Talsaria.Helpdesk.Agente.ServiceCore";

    /// <summary>
    /// -1 means dpkg is waited on until it exits.
    /// </summary>
    private const int INFINITE_TIMEOUT = -1;

    private readonly ICurrentProcess _currentProcess;
    private readonly IProcessHelper _processHelper;
    private readonly ILogger<LinuxAgentUninstaller> _logger;

    public LinuxAgentUninstaller(ICurrentProcess currentProcess, IProcessHelper processHelper, ILogger<LinuxAgentUninstaller> logger)
    {
        ArgumentNullException.ThrowIfNull(currentProcess, nameof(currentProcess));
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _currentProcess = currentProcess;
        _processHelper = processHelper;
        _logger = logger;
    }

    /// <summary>
    /// Throws SoftwareNotFoundException when no package holds the agent's program, e.g. when it was
    /// copied by hand.
    /// </summary>
    public Task<bool> RemoveAgentAsync()
    {
        var program = System.IO.Path.Combine(_currentProcess.RootDirectory, AGENT_PROGRAM);

        // "dpkg -S file" prints "package: file", or "package:arch: file".
        _processHelper.LaunchProcess("dpkg", $"-S \"{program}\"", INFINITE_TIMEOUT, out var owner, out _, out var exitCode);
        var package = exitCode == 0 ? owner.Split(':')[0].Trim() : string.Empty;
        if (string.IsNullOrEmpty(package))
        {
            throw new SoftwareNotFoundException(AGENT_PROGRAM);
        }

        _logger.LogInformation(Resources.MSG_STARTING_SOFTWARE_REMOVAL, package);
        _processHelper.LaunchProcess("dpkg", $"-r {package}", INFINITE_TIMEOUT, out var output, out var errors, out exitCode);
        _logger.LogInformation(Resources.MSG_COMMAND_REMOVAL_RESULT, exitCode, output, errors);

        return Task.FromResult(exitCode == 0);
    }
}
