/*
 * Lists systemd services by handing off to the injected parser, and restarts a service by running
 * `systemctl restart <name>` through the process helper. The name is checked against a character
 * whitelist first. A null, empty or rejected name returns false before any process starts. On a
 * failed restart, the name, exit code and error text are logged.
 */
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Services;

[SupportedOSPlatform("Linux")]
public class LinuxServiceManager : ILinuxServiceManager
{
    /// <summary>
    /// Allows only letters, digits and the characters colon, underscore, dot, at sign, backslash
    /// and hyphen. Spaces and shell characters never reach the argument string.
    /// </summary>
    private static readonly Regex ServiceNameRegex = new Regex(@"^[A-Za-z0-9:_.@\\-]+$");

    private readonly ISystemctlParser _systemctlParser;
    private readonly IProcessHelper _processHelper;
    private readonly ILogger<LinuxServiceManager> _logger;

    public LinuxServiceManager(ISystemctlParser systemctlParser,
                               IProcessHelper processHelper,
                               ILogger<LinuxServiceManager> logger)
    {
        ArgumentNullException.ThrowIfNull(systemctlParser, nameof(systemctlParser));
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        _systemctlParser = systemctlParser;
        _processHelper = processHelper;
        _logger = logger;
    }

    public IEnumerable<SystemctlInfo> ListServices()
    {
        return _systemctlParser.ListServices();
    }

    public bool RestartService(string serviceName)
    {
        if (string.IsNullOrEmpty(serviceName) || !ServiceNameRegex.IsMatch(serviceName))
            return false;

        // Standard output is discarded. Only the error text and exit code are kept, for the
        // success check and the log entry.
        _processHelper.LaunchProcess("systemctl", "restart " + serviceName, -1, out _, out var error, out var exitCode);

        // Only exit code 0 counts as success. Any other code, for example 5, logs the failure and
        // returns false.
        var success = exitCode == 0;

        if (!success)
            _logger.LogError(Resources.MSG_FAILED_RESTART_SERVICE_WITH_ERROR, serviceName, exitCode, error);

        return success;
    }
}
