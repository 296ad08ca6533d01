/*
 * Installs an agent MSI package on Windows by launching Msiexec through the injected process
 * helper, without user interaction or a reboot, and with logging to the caller's log path.
 */
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Update;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Update;

[SupportedOSPlatform("Windows")]
public class WindowsAgentUpdate : IAgentUpdate
{
    /// <summary>
    /// Handed to LaunchProcess as the timeout for the Msiexec run; the process helper decides what
    /// 0 means.
    /// </summary>
    private const int NO_TIMEOUT = 0;
    private readonly IProcessHelper _processHelper;
    public WindowsAgentUpdate(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        _processHelper = processHelper;
    }

    public void Update(string path, string logPath)
    {
        // Both paths are quoted so spaces survive, /quiet and /passive set the UI level,
        // /norestart keeps Msiexec from rebooting, and /l*i sends the install log to logPath.
        string arguments = string.Format(@"/i ""{0}"" /quiet /passive /norestart /l*i ""{1}""", path, logPath);

        _processHelper.LaunchProcess("Msiexec", arguments, NO_TIMEOUT, out string stdout, out string stderr, out _);
    }
}
