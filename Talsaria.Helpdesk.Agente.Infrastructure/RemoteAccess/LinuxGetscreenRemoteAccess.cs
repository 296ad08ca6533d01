using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess
{
    /// <summary>
    /// Getscreen on Linux: never asks consent and refuses servers.
    /// </summary>
    [SupportedOSPlatform("Linux")]
    public class LinuxGetscreenRemoteAccess : BaseRemoteAccess, IDisposable
    {
        private AcessoRemoto _lastSession;
        private readonly ILinuxGetscreenOperations _linuxGetscreenOperations;

        public LinuxGetscreenRemoteAccess(ISessaoRemotaService sessaoRemotaService, IRemoteAccessAPI remoteAccessAPI,
                                            ISystemInfo systemInfo, ILinuxGetscreenOperations getscreenOperations, ILogger<LinuxGetscreenRemoteAccess> logger) : base(sessaoRemotaService, remoteAccessAPI, systemInfo, logger)
        {
            ArgumentNullException.ThrowIfNull(getscreenOperations);
            _linuxGetscreenOperations = getscreenOperations;
            // The handler is removed in Dispose; without disposing, the operations object keeps
            // this instance alive.
            _linuxGetscreenOperations.ConfigurationFailure += ConfigurationFailure;
        }

        protected override bool NeedPermission(bool requestPermission)
        {
            return false;
        }

        protected override async ValueTask<bool> CanDoRemoteAccess()
        {
            // Servers are refused here, so the isServer bypass in the base class never applies to
            // this type.
            return !await SystemInfo.IsServerAsync();
        }

        protected override async ValueTask<bool> StartRemoteConnection(AcessoRemoto session, int deviceId)
        {
            var configOk = true;
            // Kept so the failure event, which carries no session, can report against the session
            // being started.
            _lastSession = session;
            var hasUpdate = await _linuxGetscreenOperations.HasUpdateAsync();
            // An update is done as uninstall, copy the new files, then a fresh install below.
            if (hasUpdate)
            {
                await _linuxGetscreenOperations.UninstallAsync();
                _linuxGetscreenOperations.CopyGetscreenTalsariaToUsrFolder();
            }

            // Install runs after an update or when the tool is absent; an existing install is
            // reused.
            if (hasUpdate || !await _linuxGetscreenOperations.IsInstalledAsync())
            {
                var installOk = await _linuxGetscreenOperations.InstallAsync();
                configOk = installOk;
            }

            // Registration is skipped when install failed, and the false result leads the base
            // class to reject the session.
            if (configOk)
            {
                var installOk = await _linuxGetscreenOperations.RegisterAndConfigureAsync(session.NomeUsuario, session.NomeComputador);
                configOk = installOk;
            }
            return configOk;
        }

        /// <summary>
        /// async void because it is an event handler; every exception is caught here since none can
        /// reach a caller.
        /// </summary>
        private async void ConfigurationFailure(object sender, IEnumerable<string> e)
        {
            try
            {
                await Logger.LogErrorAndSaveToDB<BaseRemoteAccess>(Resources.MSG_FAILED_CONFIGURE_GETSCREEN);
                // Assumes a session was started first; if not, the null access is caught and
                // logged as a send failure.
                string token = _lastSession.Token.Trim();
                await RemoteAccessAPI.PostConfigurationFailure(_lastSession.IdSessao, token);
            }
            catch (Exception ex)
            {
                await Logger.LogErrorAndSaveToDB<BaseRemoteAccess>(ex, Resources.MSG_FAILED_SEND_ERROR_TO_API);
            }

        }

        public void Dispose()
        {
            _linuxGetscreenOperations.ConfigurationFailure -= ConfigurationFailure;
        }
    }
}
