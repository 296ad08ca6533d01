/*
 * Installs an agent package on Linux by running dpkg -i on the given path through the injected
 * process helper. The command arguments are logged before the run, and dpkg's standard output and
 * error are logged after it returns, so the log shows what was installed and what dpkg reported.
 */
using System.Runtime.Versioning;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Update;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Update;

[SupportedOSPlatform("Linux")]
public class LinuxAgentUpdate : IAgentUpdate
{
    /// <summary>
    /// Handed to LaunchProcess as the timeout for the dpkg run; how -1 is read is up to the process
    /// helper.
    /// </summary>
    private const int INFINITE_TIMEOUT = -1;
    private readonly IProcessHelper _processHelper;
    private readonly ILogger<LinuxAgentUpdate> _logger;
    public LinuxAgentUpdate(IProcessHelper processHelper, ILogger<LinuxAgentUpdate> logger)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _processHelper = processHelper;
        _logger = logger;
    }

    public void Update(string path, string logPath)
    {
        // The path is wrapped in double quotes so a path with spaces stays one argument, e.g.
        // /tmp/my agent.deb becomes -i "/tmp/my agent.deb".
        string arguments = "-i \"" + path + "\""; 
        _logger.LogInformation(Resources.MSG_UPDATING_VERSION, arguments);
            
        _processHelper.LaunchProcess("dpkg", arguments, INFINITE_TIMEOUT, out string stdout, out string stderr, out int exitCode);

        // Both streams go into one log entry after the process has returned, so dpkg's messages
        // are kept alongside the earlier arguments entry.
        _logger.LogInformation(Resources.MSG_DPKG_OUTPUT, stdout, stderr);
    }
}
