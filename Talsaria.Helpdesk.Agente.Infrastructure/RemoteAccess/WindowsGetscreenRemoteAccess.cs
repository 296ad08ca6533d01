using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.Getscreen;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Software;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Authorization;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess
{
    /// <summary>
    /// Getscreen on Windows: always allowed, with consent following the server request.
    /// </summary>
    [SupportedOSPlatform("Windows")]
    public class WindowsGetscreenRemoteAccess : BaseRemoteAccess, IDisposable
    {
        private readonly IRemoteAccessAuthorizer _remoteAccessAuthorizer;
        private readonly IWindowsGetscreenOperations _getscreenOperations;
        private readonly IWindowsSoftwareUninstaller _windowsSoftwareUninstaller;
        private AcessoRemoto _lastSession;

        public WindowsGetscreenRemoteAccess(ISessaoRemotaService sessaoRemotaService, IRemoteAccessAPI remoteAccessAPI,
                                            IRemoteAccessAuthorizer remoteAccessAuthorizer, ISystemInfo systemInfo,
                                            IWindowsGetscreenOperations getscreenOperations, IWindowsSoftwareUninstaller windowsSoftwareUninstaller, ILogger<WindowsGetscreenRemoteAccess> logger) : base(sessaoRemotaService, remoteAccessAPI, systemInfo, logger)
        {
            ArgumentNullException.ThrowIfNull(remoteAccessAuthorizer);
            ArgumentNullException.ThrowIfNull(getscreenOperations);

            _remoteAccessAuthorizer = remoteAccessAuthorizer;
            _getscreenOperations = getscreenOperations;
            _windowsSoftwareUninstaller = windowsSoftwareUninstaller;
            // Unsubscribed in Dispose; the instance must be disposed to drop this subscription.
            _getscreenOperations.ConfigurationFailure += ConfigurationFailure;
        }



        public void Dispose()
        {
            _getscreenOperations.ConfigurationFailure -= ConfigurationFailure;
        }

        protected override ValueTask<bool> CanDoRemoteAccess()
        {
            return ValueTask.FromResult(true);
        }

        protected override async Task HandleRequestPermission(AcessoRemoto session, int deviceId)
        {
            var authorized = await _remoteAccessAuthorizer.LaunchProcessAsync(session.UrlTelaSolicitacao);
            {
                if (authorized)
                    await TryAcceptSessionAsync(session, deviceId);
            }
        }

        protected override bool NeedPermission(bool requestPermission)
        {
            return requestPermission;
        }

        protected override async ValueTask<bool> StartRemoteConnection(AcessoRemoto session, int deviceId)
        {
            // Stored for the failure event handler, which has no session of its own.
            _lastSession = session;

            // HasUpdateAsync also returns the command line used to uninstall the current version.
            var (hasUpdate, commandLine) = await _getscreenOperations.HasUpdateAsync();

            if (hasUpdate)
            {
                // The uninstall result is not checked; install runs afterwards even if uninstall
                // failed.
                var result = await _windowsSoftwareUninstaller.UninstallSoftwareWithCommandAsync(commandLine, "");
            }

            bool configOk;
            if (hasUpdate || !await _getscreenOperations.IsInstalledAsync())
            {
                // A fresh install registers and configures in one call; the shortcut is removed
                // only if that succeeded.
                configOk = await _getscreenOperations.InstallAndRegisterAndConfigureAsync(session.NomeUsuario, session.NomeComputador);

                if (configOk)
                    await _getscreenOperations.RemoveShortcutAsync();
            }
            else
            {
                configOk = await _getscreenOperations.RegisterAndConfigureAsync(session.NomeUsuario, session.NomeComputador);
            }

            // The tool is started only after a successful install or registration, on either path.
            if (configOk)
                await _getscreenOperations.StartAsync();

            return configOk;
        }

        /// <summary>
        /// async void event handler; all exceptions are caught so none escape to the raiser.
        /// </summary>
        private async void ConfigurationFailure(object sender, IEnumerable<string> e)
        {
            try
            {
                await Logger.LogErrorAndSaveToDB<BaseRemoteAccess>(Resources.MSG_FAILED_CONFIGURE_GETSCREEN);
                // Relies on a session having been started; otherwise the exception is caught and
                // logged.
                string token = _lastSession.Token.Trim();
                await RemoteAccessAPI.PostConfigurationFailure(_lastSession.IdSessao, token);
            }
            catch (Exception ex)
            {
                await Logger.LogErrorAndSaveToDB<BaseRemoteAccess>(ex, Resources.MSG_FAILED_SEND_ERROR_TO_API);
            }
        }
    }
}
