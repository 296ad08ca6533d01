/*
 * macOS variant of the web token installer, passing every dependency to WebTokenInstaller
 * unchanged.
 */
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.API.Factories;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Install;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    public class MACWebTokenInstaller : WebTokenInstaller
    {
        public MACWebTokenInstaller(
            ISystemInfo systemInfo,
            IDeviceInfo deviceInfo,
            IInstallAPI installAPI,
            IDeviceInstallationCreator deviceInstallationCreator,
            IConfiguracaoService configuracaoService,
            IDeviceAPIFactory deviceAPIFactory) : base(systemInfo, deviceInfo, installAPI, deviceInstallationCreator, configuracaoService, deviceAPIFactory)
        {
        }

        /// <summary>
        /// Both hooks have empty bodies, so writing the identifier or the token through them does
        /// nothing on macOS.
        /// </summary>
        protected override void WriteIdentifier(string identifier)
        {
        }

        /// <summary>
        /// Like WriteIdentifier, the call is accepted and ignored.
        /// </summary>
        protected override void WriteToken(string token)
        {   
        }
    }
}
