/*
 * Opens a remote-access URL on Windows by handing it to the injected browser launcher, whose
 * boolean result is passed back unchanged.
 */
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using System;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Authorization;

[SupportedOSPlatform("Windows")]
public class WindowsRemoteAccessAuthorizer : IRemoteAccessAuthorizer
{
    private readonly IBrowserLauncher _browserLauncher;

    public WindowsRemoteAccessAuthorizer(IBrowserLauncher browserLauncher)
    {
        ArgumentNullException.ThrowIfNull(browserLauncher);
        _browserLauncher = browserLauncher;
    }

    /// <summary>
    /// Returns the launcher's ValueTask directly, without awaiting, so whatever it reports for the
    /// URL becomes this method's result.
    /// </summary>
    public ValueTask<Boolean> LaunchProcessAsync(String url) =>
        _browserLauncher.OpenUrlAsync(url);
}
