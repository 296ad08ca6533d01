/*
 * Restarts a launchd service by looking it up through the launchctl parser and building a target
 * from its session type. It then runs `launchctl kickstart -k` on that target. Background and Aqua
 * services go to the current user's domain, prefixed user/ or gui/ with the numeric uid from `id
 * -u`. System services go to system/. An unknown name throws ServiceNotFoundException, and any
 * other session type throws UnexpectedServiceTypeException.
 */
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.Exceptions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Services;

[SupportedOSPlatform("MacOS")]
public class MACServiceRestarter : IServiceRestarter
{
    private readonly IProcessHelper _processHelper;
    private readonly IMACLaunchctlServiceParser _macLaunchctlServiceParser;
    private readonly ISystemInfo _systemInfo;

    public MACServiceRestarter(IProcessHelper processHelper, 
                               IMACLaunchctlServiceParser macLaunchctlServiceParser, 
                               ISystemInfo systemInfo
    )
    {
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
        ArgumentNullException.ThrowIfNull(macLaunchctlServiceParser, nameof(macLaunchctlServiceParser));
        ArgumentNullException.ThrowIfNull(systemInfo, nameof(systemInfo));

        _systemInfo = systemInfo;
        _macLaunchctlServiceParser = macLaunchctlServiceParser;
        _processHelper = processHelper;
    }

    public async Task RestartService(string name)
    {
        var service = _macLaunchctlServiceParser.GetServiceByName(name);

        if (service == null)
        {
            throw new ServiceNotFoundException(name);
        }

        var serviceDescriptor = string.Empty;
        // ServiceType comes from the LimitLoadToSessionType entry. It is empty when that entry is
        // missing, which falls to the default branch.
        switch (service.ServiceType)
        {
            case "Background":
                var user = await _systemInfo.GetUserNameAsync();
                // The uid output ends with a newline, which is trimmed. Example: uid 501 and name
                // com.example.agent give user/501/com.example.agent.
                _processHelper.LaunchProcess("id", $"-u {user}", -1, out var id, out _, out _);
                id = id.Trim();
                serviceDescriptor = $"user/{id}/{name}";
                break;
            case "Aqua":
                user = await _systemInfo.GetUserNameAsync();
                _processHelper.LaunchProcess("id", $"-u {user}", -1, out id, out _, out _);
                id = id.Trim();
                // Same uid lookup as the Background case, but the gui/ domain is used. Example:
                // gui/501/com.example.agent.
                serviceDescriptor = $"gui/{id}/{name}";
                break;
            case "System":
                serviceDescriptor = $"system/{name}";
                break;
            default:
                throw new UnexpectedServiceTypeException(name, service.ServiceType);
        }
        
        // `-k` makes launchctl kill a running instance before starting it again. Every result of
        // the command is discarded.
        _processHelper.LaunchProcess("launchctl", $"kickstart -k {serviceDescriptor}", -1, out _, out _, out _);
    }
}
