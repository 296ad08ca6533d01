/*
 * Picks the first listed device's token without asking, for unattended use of the shared token
 * request flow.
 */
using Microsoft.VisualBasic;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Install;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Token;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    public class FirstMACHttpTokenRequest : BaseHttpTokenRequest
    {
       
        public FirstMACHttpTokenRequest(ISystemInfo systemInfo, IDeviceInfo deviceInfo, IInstallAPI installAPI, IDeviceInstallationCreator deviceInstallationCreator) : base(systemInfo, deviceInfo, installAPI, deviceInstallationCreator)
        {

        }

        /// <summary>
        /// The base class calls this only when Dispositivos is non-empty, so First() always has an
        /// element. The result is wrapped in a completed task because no I/O is needed.
        /// </summary>
        protected override Task<string> GetTokenFromResponse(InstalacaoResponseDTO response)
        {
            return Task.FromResult(response.Dispositivos.First().token);
        }
    }
}
