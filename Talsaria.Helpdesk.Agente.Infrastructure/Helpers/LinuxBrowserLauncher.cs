using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Helpers;

/// <summary>
/// xdg-open hands the URL to the desktop's default browser.
/// </summary>
[SupportedOSPlatform("Linux")]
public class LinuxBrowserLauncher(IProcessHelper processHelper, ILogger<LinuxBrowserLauncher> logger)
    : CommandBrowserLauncher<LinuxBrowserLauncher>("xdg-open", processHelper, logger)
{
}
