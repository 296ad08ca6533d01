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
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess
{
    /// <summary>
    /// Getscreen on macOS: always allowed and never asks consent.
    /// </summary>
    public class MACGetscreenRemoteAccess : BaseRemoteAccess, IDisposable
    {
        private AcessoRemoto _lastSession;
        private readonly IMACGetscreenOperations _getscreenOperations;

        public MACGetscreenRemoteAccess(ISessaoRemotaService sessaoRemotaService, IRemoteAccessAPI remoteAccessAPI,
            ISystemInfo systemInfo, IMACGetscreenOperations getscreenOperations, ILogger<BaseRemoteAccess> logger) : base(sessaoRemotaService, remoteAccessAPI, systemInfo, logger)
        {
            ArgumentNullException.ThrowIfNull(getscreenOperations);
            _getscreenOperations = getscreenOperations;
            // Unsubscribed in Dispose, which must be called to release this instance from the
            // operations object.
            _getscreenOperations.ConfigurationFailure += ConfigurationFailure;
        }

        private async void ConfigurationFailure(object sender, IEnumerable<string> e)
        {
            try
            {
                await Logger.LogErrorAndSaveToDB<BaseRemoteAccess>(Resources.MSG_FAILED_CONFIGURE_GETSCREEN);
                // Uses the last session handed to StartRemoteConnection, as the event carries no
                // session.
                string token = _lastSession.Token.Trim();
                await RemoteAccessAPI.PostConfigurationFailure(_lastSession.IdSessao, token);
            }
            catch (Exception ex)
            {
                await Logger.LogErrorAndSaveToDB<BaseRemoteAccess>(ex, Resources.MSG_FAILED_SEND_ERROR_TO_API);
            }
        }

        protected override ValueTask<bool> CanDoRemoteAccess()
        {
            return ValueTask.FromResult(true);
        }

        protected override bool NeedPermission(bool requestPermission)
        {
            return false;
        }

        /// <summary>
        /// Unlike Linux, an update is only uninstall followed by install, with no file copy step.
        /// </summary>
        protected override async ValueTask<bool> StartRemoteConnection(AcessoRemoto session, int deviceId)
        {
            var configOk = true;
            _lastSession = session;

            var hasUpdate = await _getscreenOperations.HasUpdateAsync();
            if (hasUpdate)
            {
                await _getscreenOperations.UninstallAsync();
            }

            if (hasUpdate || !await _getscreenOperations.IsInstalledAsync())
            {
                var installOk = await _getscreenOperations.InstallAsync();
                configOk = installOk;
            }

            // The tool and its daemon are started before registering, so registration runs against
            // a running service.
            if (configOk)
            {
                await _getscreenOperations.StartAsync();
                await _getscreenOperations.ConfigureDaemonAsync(true);

                var installOk = await _getscreenOperations.RegisterAndConfigureAsync(session.NomeUsuario, session.NomeComputador);
                configOk = installOk;
            }
            return configOk;
        }

        public void Dispose()
        {
            _getscreenOperations.ConfigurationFailure -= ConfigurationFailure;
        }
    }
}
