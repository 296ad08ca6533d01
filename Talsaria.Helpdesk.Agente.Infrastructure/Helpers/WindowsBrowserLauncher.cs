/*
 * Opens a URL in the current user's default web browser. It reads the http UserChoice ProgId from
 * the current user's registry and picks a browser executable by matching substrings of that value.
 * It then builds arguments specific to that browser and hands the launch to IProcessHelper with
 * shell execution. Failures are logged and reported as false rather than thrown.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Registry;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Helpers;
[SupportedOSPlatform("Windows")]
public class WindowsBrowserLauncher : IBrowserLauncher
{
    //HKEY_CURRENT_USER\Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice
    private const string REG_KEY = @"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http\UserChoice";
    private const string REG_VALUE = "Progid";

    private readonly ICurrentUserRegistry _currentUserRegistry;
    private readonly ILogger<WindowsBrowserLauncher> _logger;
    private readonly IProcessHelper _processHelper;

    public WindowsBrowserLauncher(ICurrentUserRegistry currentUserRegistry,
                                  IProcessHelper processHelper,
                                  ILogger<WindowsBrowserLauncher> logger)
    {
        ArgumentNullException.ThrowIfNull(currentUserRegistry);
        ArgumentNullException.ThrowIfNull(processHelper);
        ArgumentNullException.ThrowIfNull(logger);

        _currentUserRegistry = currentUserRegistry;
        _processHelper = processHelper;
        _logger = logger;
    }

    public async ValueTask<bool> OpenUrlAsync(string url)
    {
        var result = false;

        try
        {
            //adjust url
            // These are percent-encoded so that quotes and spaces cannot split the quoted argument
            // passed to the browser.
            url = url.Replace("\"", "%22").Replace(" ", "%20");

            var regValue = _currentUserRegistry.GetValue<string>(REG_KEY, REG_VALUE);

            // A null value skips the launch and returns false. An empty value still launches
            // iexplore.exe with the bare URL, and so does any ProgId that matches none of the
            // names below.
            if (regValue is not null)
            {
                var program = @"iexplore.exe";
                string args = url;

                if (!string.IsNullOrEmpty(regValue))
                {

                    // Checks run in order on the lower-cased ProgId and the first match wins. For
                    // example, "ChromeHTML" becomes "chromehtml", which selects chrome.exe with
                    // --app="url" --new-window --start-maximized. Safari and Opera keep the bare
                    // URL as their only argument.
                    if (regValue.ToString().ToLower().Contains("chrome"))
                    {
                        program = @"chrome.exe";
                        args = $@"--app=""{url}"" --new-window --start-maximized";
                    }
                    else if (regValue.ToString().ToLower().Contains("firefox"))
                    {
                        program = @"firefox.exe";
                        args = $@"-new-window {url}";
                    }
                    else if (regValue.ToString().ToLower().Contains("safari"))
                    {
                        program = @"safari.exe";
                    }
                    else if (regValue.ToString().ToLower().Contains("opera"))
                    {
                        program = @"opera.exe";
                    }
                    else if (regValue.ToString().ToLower().Contains("edge"))
                    {
                        program = @"msedge.exe";
                        args = $@"--new-window --app=""{url}""";
                    }
                }

                // Shell execution lets the shell resolve the bare executable name. True only means
                // that this call did not throw.
                _processHelper.LaunchProcess(program, args, true);
                result = true;
            }
            else
            {
                _logger.LogInformation(Resources.MSG_DEFAULT_BROWSER_NOT_FOUND);
            }

        }
        catch (Exception ex)
        {
            // Any exception, including one from the registry read, is logged and saved through
            // LogErrorAndSaveToDB, and the method returns false; this await is the method's only
            // asynchronous step.
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_GET_DEFAULT_BROWSER);
        }

        return result;
    }
}
