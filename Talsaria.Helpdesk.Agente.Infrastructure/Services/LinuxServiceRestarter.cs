/*
 * Restarts a systemd service by running `systemctl restart <name>` after the same whitelist check
 * on the name. It always returns an already completed task. No outcome of the command is passed
 * back to the caller.
 */
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Services;

[SupportedOSPlatform("Linux")]
public class LinuxServiceRestarter : IServiceRestarter
{
    private static readonly Regex ServiceNameRegex = new Regex(@"^[A-Za-z0-9:_.@\\-]+$");

    private readonly IProcessHelper _processHelper;

    public LinuxServiceRestarter(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));

        _processHelper = processHelper;
    }

    public Task RestartService(string name)
    {
        // A null, empty or rejected name completes immediately, without error and without
        // launching a process.
        if (string.IsNullOrEmpty(name) || !ServiceNameRegex.IsMatch(name))
            return Task.CompletedTask;

        var command = "restart " + name;
        // Output, error text and exit code are all discarded, so callers awaiting the task learn
        // nothing about the restart.
        _processHelper.LaunchProcess("systemctl", command, 0, out _, out _, out var _);
        return Task.CompletedTask;
    }
}
