using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.RemoteAccess;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Logging;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess
{
    /// <summary>
    /// Template for starting a remote session: subclasses decide whether access is allowed, whether
    /// the user must consent, and how the tool is started; this class owns persistence and server
    /// reporting.
    /// </summary>
    public abstract class BaseRemoteAccess : IRemoteAccess
    {
        protected readonly ILogger<BaseRemoteAccess> Logger;
        protected readonly ISessaoRemotaService SessaoRemotaService;
        protected readonly IRemoteAccessAPI RemoteAccessAPI;
        protected readonly ISystemInfo SystemInfo;

        protected abstract ValueTask<bool> StartRemoteConnection(AcessoRemoto session, int deviceId);
        
        protected abstract bool NeedPermission(bool requestPermission);

        protected abstract ValueTask<bool> CanDoRemoteAccess();

        public BaseRemoteAccess(ISessaoRemotaService sessaoRemotaService, IRemoteAccessAPI remoteAccessAPI, ISystemInfo systemInfo, ILogger<BaseRemoteAccess> logger)
        {
            ArgumentNullException.ThrowIfNull(sessaoRemotaService);
            ArgumentNullException.ThrowIfNull(remoteAccessAPI);
            ArgumentNullException.ThrowIfNull(systemInfo);
            ArgumentNullException.ThrowIfNull(logger);

            SessaoRemotaService = sessaoRemotaService;
            RemoteAccessAPI = remoteAccessAPI;
            SystemInfo = systemInfo;
            Logger = logger;
        }

        /// <summary>
        /// Order matters: the session is stored before any status change, so a failed store stops
        /// the flow before the server is told anything.
        /// </summary>
        public async Task AddClientWithPermission(AcessoRemoto session, int deviceId, bool requestPermission)
        {
            var canDoRemoteAccess = await CanDoRemoteAccess();

            if (canDoRemoteAccess)
            {
                var result = await SessaoRemotaService.AddOrUpdateAsync(session);
                Logger.LogInformation(Resources.MSG_ADDING_REMOTE_SESSION_ON_REPOSITORY, result);

                // A non-positive result from the store is treated as failure and nothing is sent
                // to the server.
                if (result > 0)
                {
                    // Set only on the in-memory object; it is persisted by the next
                    // AddOrUpdateAsync in accept or reject.
                    session.Status = StatusSessaoRemota.AgAceitacao;

                    var needPermission = NeedPermission(requestPermission);
                    var isServer = await SystemInfo.IsServerAsync();

                    // Servers always skip consent, even when the subclass asks for it, since no
                    // user may be present to answer.
                    if (!needPermission || isServer)
                    {
                        Logger.LogInformation(Resources.MSG_ACCEPTING_SESSION);
                        await TryAcceptSessionAsync(session, deviceId);
                    }

                    else if (needPermission)
                        await HandleRequestPermission(session, deviceId);
                }
                else
                {
                    await Logger.LogErrorAndSaveToDB<BaseRemoteAccess>(Resources.MSG_FAILED_ADD_REMOTE_CONNECTION_DATABASE);
                }
            }
            else
            {
                await Logger.LogErrorAndSaveToDB<BaseRemoteAccess>(Resources.MSG_REMOTE_ACCESS_DENIED);
            }
        }

        /// <summary>
        /// On success the server is told before the local record is updated; on failure the status
        /// is set first so RejectSession stores Erro.
        /// </summary>
        public async Task TryAcceptSessionAsync(AcessoRemoto session, int deviceId)
        {
            if (await StartRemoteConnection(session, deviceId))
            {
                Logger.LogInformation(Resources.MSG_SENDING_ACCEPT_SESSION_TO_SERVER);

                session.Status = StatusSessaoRemota.EmAndamento;
                await RemoteAccessAPI.PostAcceptSessionAsync(session.IdSessao, session.Token);

                var result = await SessaoRemotaService.AddOrUpdateAsync(session);
                Logger.LogInformation(Resources.MSG_UPDATE_ACCEPTED_SESSION, result);
            }
            else
            {
                session.Status = StatusSessaoRemota.Erro;

                await Logger.LogErrorAndSaveToDB<BaseRemoteAccess>(Resources.MSG_REMOTESSESION_COULD_NOT_BE_STARTED);

                await RejectSession(session);
            }
        }

        /// <summary>
        /// Stores whatever status the caller set; callers must set it before calling.
        /// </summary>
        public async Task RejectSession(AcessoRemoto session)
        {
            await RemoteAccessAPI.PostRejectSessionAsync(session.IdSessao, session.Token);
            var result = await SessaoRemotaService.AddOrUpdateAsync(session);
        }

        [ExcludeFromCodeCoverage]
        protected virtual Task HandleRequestPermission(AcessoRemoto session, int deviceId)
        {
            return Task.CompletedTask;
        }
    }
}
