/*
 * Registers this machine with the installation API using a token and stores what comes back.
 * InstallTokenAsync gathers hardware identity and requests a token; when the response lists no
 * devices, it creates a device installation and requests again. It then passes the resulting token
 * to the platform subclass through WriteToken and to the configuration service. The identifier is
 * fetched from the device API only after the new token has been written and stored, and then goes
 * through WriteIdentifier and the configuration service the same way.
 */
using Fclp;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.API.Factories;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Install;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Token;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Microsoft.Win32;
using System.IO.Abstractions;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    public abstract class WebTokenInstaller : IWebTokenInstaller
    {
        private readonly ISystemInfo _systemInfo;
        private readonly IDeviceInfo _deviceInfo;
        private readonly IInstallAPI _installAPI;
        private readonly IDeviceInstallationCreator _deviceInstallationCreator;

        /// <summary>
        /// Protected so subclasses can reach the same configuration service.
        /// </summary>
        protected readonly IConfiguracaoService ConfiguracaoService;
        private readonly IDeviceAPIFactory _deviceAPIFactory;

        protected WebTokenInstaller(ISystemInfo systemInfo,
            IDeviceInfo deviceInfo,
            IInstallAPI installAPI,
            IDeviceInstallationCreator deviceInstallationCreator,
            IConfiguracaoService configuracaoService,
            IDeviceAPIFactory deviceAPIFactory)
        {
            ArgumentNullException.ThrowIfNull(systemInfo);
            ArgumentNullException.ThrowIfNull(deviceInfo);
            ArgumentNullException.ThrowIfNull(installAPI);
            ArgumentNullException.ThrowIfNull(deviceInstallationCreator);
            ArgumentNullException.ThrowIfNull(configuracaoService);
            ArgumentNullException.ThrowIfNull(deviceAPIFactory);

            _systemInfo = systemInfo;
            _deviceInfo = deviceInfo;
            _installAPI = installAPI;
            _deviceInstallationCreator = deviceInstallationCreator;
            ConfiguracaoService = configuracaoService;
            _deviceAPIFactory = deviceAPIFactory;
        }

        /// <summary>
        /// Returns true whenever it completes; there is no try/catch, so any failure in the calls
        /// below propagates as an exception, not as false.
        /// </summary>
        public async Task<bool> InstallTokenAsync(string token)
        {
            var macaddress = await _systemInfo.GetPhysicalAddressAsync();
            var lista_macaddress = _systemInfo.GetAllPhysicalAddress(false);
            var numero_serial = await _deviceInfo.GetBIOSSerialNumberAsync();
            var is_vm = await _systemInfo.IsVirtualMachineAsync();
            var identificador_unico = await _systemInfo.GetUniqueIdAsync();
            // The caller's token and the collected identity values form the first request.
            var request = new TokenRequestDTO
            {
                token = token,
                lista_macaddress = lista_macaddress,
                macaddress = macaddress,
                numero_serial = numero_serial,
                is_vm = is_vm,
                identificador_unico = identificador_unico,
            };

            var retorno = await _installAPI.RequestTokenAsync(request);

            // When the response lists devices, the first entry's token replaces the one passed in,
            // and any other entries are ignored.
            if (retorno.Dispositivos.Any())
            {
                token = retorno.Dispositivos[0].token;
            }
            else
            {
                // With no devices listed, a device installation is built from the client and
                // company ids of the first response and sent as a second request, whose token is
                // used instead.
                var deviceInstallation = await _deviceInstallationCreator.CreateDeviceInstallation(retorno.cliente_id, retorno.empresa_id);

                retorno = await _installAPI.RequestTokenAsync(deviceInstallation);
                token = retorno.token;
            }

            // Subclass persistence runs before the configuration update, so a failure in
            // UpdateTokenAsync still leaves the subclass copy written.
            WriteToken(token);

            await ConfiguracaoService.UpdateTokenAsync(token);

            var identifier = await GetIdentifierAsync();

            WriteIdentifier(identifier);

            await ConfiguracaoService.UpdateIdentifierAsync(identifier);

            return true;
        }

        /// <summary>
        /// Reads the identifier from the device API client that the factory supplies at call time.
        /// </summary>
        private async Task<string> GetIdentifierAsync()
        {
            var response = await _deviceAPIFactory.GetDeviceAPI().GetDeviceInfoAsync();

            return response.retorno.identificador;
        }

        /// <summary>
        /// Implemented per platform to keep a copy of the token outside the configuration service.
        /// </summary>
        protected abstract void WriteToken(string token);

        protected abstract void WriteIdentifier(string identifier);
    }
}
