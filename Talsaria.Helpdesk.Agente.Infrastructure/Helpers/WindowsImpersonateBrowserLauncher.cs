/*
 * Opens a URL by starting a separate launcher executable from the agent's root directory through
 * IWindowsImpersonate, so that it runs as the current user. The method only checks that the
 * launcher file exists, then starts it and reports whether it did.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Impersonation;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.IO.Abstractions;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Helpers;

[SupportedOSPlatform("Windows")]
public class WindowsImpersonateBrowserLauncher : IBrowserLauncher
{
    private const string LAUNCHER_BROWSER_NAME = "Talsaria.Helpdesk.Agente.BrowserLauncher.exe";

    private readonly IWindowsImpersonate _windowsImpersonate;
    private readonly ICurrentProcess _currentProcess;
    private readonly IFileSystem _fileSystem;
    private readonly ILogger<WindowsImpersonateBrowserLauncher> _logger;

    public WindowsImpersonateBrowserLauncher(IWindowsImpersonate windowsImpersonate,
                                             ICurrentProcess currentProcess,
                                             IFileSystem fileSystem,
                                             ILogger<WindowsImpersonateBrowserLauncher> logger)
    {
        ArgumentNullException.ThrowIfNull(windowsImpersonate);
        ArgumentNullException.ThrowIfNull(currentProcess);
        ArgumentNullException.ThrowIfNull(fileSystem);
        ArgumentNullException.ThrowIfNull(logger);

        _windowsImpersonate = windowsImpersonate;
        _fileSystem = fileSystem;
        _currentProcess = currentProcess;
        _logger = logger;
    }

    /// <summary>
    /// Runs synchronously and wraps its result in a completed ValueTask. When the launcher file is
    /// missing, it returns false without logging.
    /// </summary>
    public ValueTask<bool> OpenUrlAsync(string url)
    {
        var result = false;

        _logger.LogInformation(Resources.MSG_OPENING_BROWSER, url);

        var path = _fileSystem.Path.Combine(_currentProcess.RootDirectory,
                                            LAUNCHER_BROWSER_NAME);

        if (_fileSystem.File.Exists(path))
        {
            // The command line is the quoted launcher path followed by the quoted URL, with
            // embedded quotes percent-encoded so the URL stays a single argument. For example, a"b
            // is passed as "a%22b", and a null URL is passed as an empty quoted argument.
            _windowsImpersonate.StartProcessAsCurrentUser(null,
                                                          "\"" + path + "\" \"" + (url ?? string.Empty).Replace("\"", "%22") + "\"",
                                                          _currentProcess.RootDirectory,
                                                          true);
            // True means only that the start call returned, not that a browser window opened.
            result = true;
        }

        return ValueTask.FromResult(result);
    }
}
