/*
 * Windows form of the web token installer. After the base class obtains a token and a device
 * identifier, it writes each as a string value named token or identifier. Both go under the same
 * registry path that the Windows option handler and the token restorer read from.
 */
using Microsoft.Win32;
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.API.Factories;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Install;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    [SupportedOSPlatform("Windows")]
    public class WindowsWebTokenInstaller : WebTokenInstaller
    {
        /// <summary>
        /// Must stay equal to the path used by the Windows option handler and the registry
        /// restorer, or they will not find the values written here.
        /// </summary>
        private const string REGISTRY_KEY = @"Software\Talsaria\Talsaria.Helpdesk.Agente.Service";
        private readonly IWindowsRegistry _windowsRegistry;

        public WindowsWebTokenInstaller(ISystemInfo systemInfo,
            IDeviceInfo deviceInfo,
            IInstallAPI installAPI,
            IDeviceInstallationCreator deviceInstallationCreator,
            IConfiguracaoService configuracaoService,
            IDeviceAPIFactory deviceAPIFactory,
            IWindowsRegistry windowsRegistry) :
            base(systemInfo, deviceInfo, installAPI, deviceInstallationCreator, configuracaoService, deviceAPIFactory)
        {
            _windowsRegistry = windowsRegistry;
        }

        protected override void WriteToken(string token)
        {
            // Called by the base installer after the token is resolved and before it is stored in
            // the configuration.
            _windowsRegistry.Write(REGISTRY_KEY, "token", token, RegistryValueKind.String);
        }

        protected override void WriteIdentifier(string identifier)
        {
            // Called after the identifier is read from the device API and before it is stored in
            // the configuration.
            _windowsRegistry.Write(REGISTRY_KEY, "identifier", identifier, RegistryValueKind.String);
        }
    }
}
