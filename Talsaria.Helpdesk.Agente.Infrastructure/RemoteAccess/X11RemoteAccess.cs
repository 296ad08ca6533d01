using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Logging;
using System;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.RemoteAccess
{

    /// <summary>
    /// VNC on Linux through x11vnc connecting out to a repeater; refuses servers and never asks
    /// consent.
    /// </summary>
    [SupportedOSPlatform("Linux")]
    public class X11RemoteAccess : BaseRemoteAccess
    {
        private readonly IProcessHelper _processHelper;

        public X11RemoteAccess(ISessaoRemotaService sessaoRemotaService, IRemoteAccessAPI remoteAccessAPI,
            ISystemInfo systemInfo, IProcessHelper processHelper, ILogger<X11RemoteAccess> logger) : base(sessaoRemotaService, remoteAccessAPI, systemInfo, logger)
        {
            ArgumentNullException.ThrowIfNull(processHelper);
            _processHelper = processHelper;
        }

        protected override async ValueTask<bool> StartRemoteConnection(AcessoRemoto session, int deviceId)
        {
            Logger.LogInformation(Resources.MSG_X11_EVENT);

            var display = Environment.GetEnvironmentVariable("DISPLAY");
            var result = await SystemInfo.GetUserNameAsync();

            // Every value put into the shell command must pass the character check; otherwise no
            // process starts and the session is rejected.
            if (!IsSafeShellValue(result) || !IsSafeShellValue(display) || !IsSafeShellValue(session.EnderecoRepeater) || !IsSafeShellValue(Convert.ToString(session.PortaRepeater)))
                return false;

            // Runs x11vnc as the logged-in user on their display in the background, e.g.
            // repeater=ID:42+host:5500 for device 42.
            var param = $"-l {result} -c \"x11vnc -display {display} --connect repeater=ID:{deviceId}+{session.EnderecoRepeater}:{session.PortaRepeater}\" &";
            // Launched in the background, so success means only that the launch was made, not that
            // x11vnc connected.
            _processHelper.LaunchProcess("runuser", param, 0, out _, out _, out _);

            Logger.LogInformation(Resources.MSG_REMOTE_CONNECTION_PARAMETER, param);
            return true;
        }

        private static bool IsSafeShellValue(string value)
        {
            // Empty or null counts as accepted; only letters, digits and ._:@- are allowed
            // otherwise.
            return string.IsNullOrEmpty(value) || Regex.IsMatch(value, @"^[A-Za-z0-9._:@\-]*$");
        }

        protected override bool NeedPermission(bool requestPermission)
        {
            return false;
        }

        protected override async ValueTask<bool> CanDoRemoteAccess()
        {
            return !await SystemInfo.IsServerAsync();
        }
    }
}
