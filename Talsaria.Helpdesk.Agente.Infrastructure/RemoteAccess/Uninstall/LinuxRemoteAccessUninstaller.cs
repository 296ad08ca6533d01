/*
 * Linux variant of the Unix uninstaller; it adds nothing, so on Linux uninstalling is exactly the
 * base class's Getscreen check-and-remove, logged under this class's category.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Uninstall;

[SupportedOSPlatform("Linux")]
public class LinuxRemoteAccessUninstaller(IGetscreenOperations getscreenOperations,
    ILogger<LinuxRemoteAccessUninstaller> logger) : BaseUnixRemoteAccessUninstaller<LinuxRemoteAccessUninstaller>(getscreenOperations, logger)
{

}
