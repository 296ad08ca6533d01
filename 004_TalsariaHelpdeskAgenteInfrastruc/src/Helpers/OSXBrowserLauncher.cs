using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Helpers;
[SupportedOSPlatform("MacOS")]
public class OSXBrowserLauncher : IBrowserLauncher
{
    private const string PROGRAM = "open";

    private readonly ILogger<OSXBrowserLauncher> _logger;
    private readonly IProcessHelper _processHelper;

    public OSXBrowserLauncher(IProcessHelper processHelper, ILogger<OSXBrowserLauncher> logger)
    {
        ArgumentNullException.ThrowIfNull(processHelper);
        ArgumentNullException.ThrowIfNull(logger);

        _processHelper = processHelper;
        _logger = logger;
    }

    public async ValueTask<bool> OpenUrlAsync(string url)
    {
        var result = false;

        try
        {
            // open hands the URL to the default browser set in the system settings.
            // The URL goes in quotes, with its own quotes percent-encoded, so that "&" and spaces
            // stay part of it.
            url = url.Replace("\"", "%22");

            _logger.LogInformation(Resources.MSG_OPENING_BROWSER, url);

            _processHelper.LaunchProcess(PROGRAM, $@"""{url}""", false);
            result = true;
        }
        catch (Exception ex)
        {
            // Any failure is logged and gives false. The method never throws.
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_GET_DEFAULT_BROWSER);
        }

        return result;
    }
}
