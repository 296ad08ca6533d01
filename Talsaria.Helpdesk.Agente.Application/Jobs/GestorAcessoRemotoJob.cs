/*
 * Removes an old VNC install when that uninstaller is supplied, then asks the remote-access API
 * whether remote access should stay and uninstalls it if the answer is false. Both steps share one
 * try block, so a failure in the old-version removal also skips the check for that run.
 */
using System;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.VNC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Timers;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Jobs;

public class GestorAcessoRemotoJob : Job
{
    private readonly ILogger<GestorAcessoRemotoJob> _logger;
    private readonly IRemoteAccessUninstaller _remoteAccessUninstaller;
    private readonly IRemoteAccessAPI _remoteAccessAPI;
    private readonly IOldVncUninstaller _oldVncUninstaller;

    public GestorAcessoRemotoJob(
        IAsyncTimer timer,
        IOldVncUninstaller oldVncUninstaller,
        IRemoteAccessUninstaller remoteAccessUninstaller,
        IRemoteAccessAPI remoteAccessAPI,
        ILogger<GestorAcessoRemotoJob> logger) : base(timer, false)
    {
        ArgumentNullException.ThrowIfNull(remoteAccessUninstaller, nameof(remoteAccessUninstaller));
        ArgumentNullException.ThrowIfNull(remoteAccessAPI, nameof(remoteAccessAPI));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));

        // Unlike the other dependencies, this one is not null-checked. Null is accepted and makes
        // Execute skip the old-version removal.
        _oldVncUninstaller = oldVncUninstaller;
        _remoteAccessUninstaller = remoteAccessUninstaller;
        _remoteAccessAPI = remoteAccessAPI;
        _logger = logger;
    }

    protected override async Task Execute(CancellationToken cancellatonToken)
    {
        _logger.LogInformation(Resources.MSG_REMOTE_ACCESS_MANAGER_TASK_STARTED);

        try
        {
            if (_oldVncUninstaller is not null)
            {
                await _oldVncUninstaller.RemoveOldVersionAsync();
            }

            // Only an explicit false triggers the uninstall. A throw from the API is logged and
            // saved below and leaves the installation untouched for this run.
            var verify = await _remoteAccessAPI.VerifyRemoteAccessAsync();
            if (!verify)
            {
                await _remoteAccessUninstaller.UninstallRemoteAccessAsync();
            }
        }
        catch (Exception ex)
        {
            // Errors are saved through the extension and swallowed, so the finished message is
            // still logged after a handled failure.
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_REMOTE_ACCESS_MANAGER_FAILURE);
        }

        _logger.LogInformation(Resources.MSG_REMOTE_ACCESS_MANAGER_TASK_FINISHED);
    }
}
