using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Helpers;

/// <summary>
/// Opens a URL with the system's command that hands it to the default browser.
/// </summary>
public abstract class CommandBrowserLauncher<T> : IBrowserLauncher
{
    private readonly string _program;
    private readonly ILogger<T> _logger;
    private readonly IProcessHelper _processHelper;

    protected CommandBrowserLauncher(string program, IProcessHelper processHelper, ILogger<T> logger)
    {
        ArgumentNullException.ThrowIfNull(processHelper);
        ArgumentNullException.ThrowIfNull(logger);

        _program = program;
        _processHelper = processHelper;
        _logger = logger;
    }

    public async ValueTask<bool> OpenUrlAsync(string url)
    {
        var result = false;

        try
        {
            // The URL goes in quotes, with its own quotes percent-encoded, so that "&" and spaces
            // stay part of it.
            url = url.Replace("\"", "%22");

            _logger.LogInformation(Resources.MSG_OPENING_BROWSER, url);

            _processHelper.LaunchProcess(_program, $@"""{url}""", false);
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
