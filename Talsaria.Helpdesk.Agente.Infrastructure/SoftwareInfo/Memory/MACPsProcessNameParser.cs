using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Memory;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.Memory;

[SupportedOSPlatform("MacOS")]
public class MACPsProcessNameParser : IMACPsProcessNameParser
{
    private readonly IProcessHelper _processHelper;

    public MACPsProcessNameParser(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));

        _processHelper = processHelper;
    }

    /// <summary>
    /// "ps -p PID -o comm=" prints the executable path without a header, e.g.
    /// "/Applications/Safari.app/Contents/MacOS/Safari"; its last part is the name. Returns null
    /// when the process no longer exists.
    /// </summary>
    public string GetProcessName(int pid)
    {
        _processHelper.LaunchProcess("ps", $"-p {pid} -o comm=", -1, out var output, out _, out _);

        var command = output?.Trim();

        if (string.IsNullOrEmpty(command))
        {
            return null;
        }

        return command.Split('/', StringSplitOptions.RemoveEmptyEntries).LastOrDefault();
    }
}
