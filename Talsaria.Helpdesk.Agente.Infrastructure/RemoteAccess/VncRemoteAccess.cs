using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess.VNC;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess.Authorization;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Logging;
using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess
{
    /// <summary>
    /// VNC session that may ask the user for consent through an authorization screen before
    /// starting.
    /// </summary>
    public class VncRemoteAccess : BaseRemoteAccess
    {
        private readonly IRemoteAccessAuthorizer _remoteAccessAuthorizer;
        private readonly IVncOperations _vncOperations;

        public VncRemoteAccess(ISessaoRemotaService sessaoRemotaService, IRemoteAccessAPI remoteAccessAPI,
                               IRemoteAccessAuthorizer remoteAccessAuthorizer, ISystemInfo systemInfo, IVncOperations vncOperations, ILogger<VncRemoteAccess> logger) : base(sessaoRemotaService, remoteAccessAPI, systemInfo, logger)
        {
            ArgumentNullException.ThrowIfNull(remoteAccessAuthorizer);
            ArgumentNullException.ThrowIfNull(vncOperations);
            _remoteAccessAuthorizer = remoteAccessAuthorizer;
            _vncOperations = vncOperations;
        }

        protected override ValueTask<bool> CanDoRemoteAccess()
        {
            return ValueTask.FromResult(true);
        }

        protected override bool NeedPermission(bool requestPermission)
        {
            // Consent follows the server request, except on servers where the base class skips it.
            return requestPermission;
        }

        protected override async Task HandleRequestPermission(AcessoRemoto session, int deviceId)
        {
            // The consent screen is opened from the session's request URL and awaited until it
            // returns.
            var authorized = await _remoteAccessAuthorizer.LaunchProcessAsync(session.UrlTelaSolicitacao);
            {
                // When the user declines, nothing is reported or stored, so the session stays in
                // AgAceitacao.
                if (authorized)
                    await TryAcceptSessionAsync(session, deviceId);
            }
        }

        protected override async ValueTask<bool> StartRemoteConnection(AcessoRemoto session, int deviceId)
        {
            return await _vncOperations.AdicionaClientAsync(session, deviceId);
        }
    }
}
