/*
 * macOS variant of the Unix uninstaller; it adds nothing, so on macOS uninstalling is exactly the
 * base class's Getscreen check-and-remove, logged under this class's category.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Uninstall;

[SupportedOSPlatform("MacOS")]
public class MACRemoteAccessUninstaller(IGetscreenOperations getscreenOperations,
    ILogger<MACRemoteAccessUninstaller> logger) : BaseUnixRemoteAccessUninstaller<MACRemoteAccessUninstaller>(getscreenOperations, logger)
{

}
