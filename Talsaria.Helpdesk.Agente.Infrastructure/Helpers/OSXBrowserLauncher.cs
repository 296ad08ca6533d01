using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Helpers;

/// <summary>
/// open hands the URL to the default browser set in the system settings.
/// </summary>
[SupportedOSPlatform("MacOS")]
public class OSXBrowserLauncher(IProcessHelper processHelper, ILogger<OSXBrowserLauncher> logger)
    : CommandBrowserLauncher<OSXBrowserLauncher>("open", processHelper, logger)
{
}
