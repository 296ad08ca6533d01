/*
 * Obtains a device token from the install API in exchange for a client token.
 * RequestHttpTokenAsync gathers the machine's MAC address, the list of physical addresses, the
 * BIOS serial, the virtual-machine flag and a unique id, and sends them together with the client
 * token. When the response lists existing devices, the subclass's GetTokenFromResponse picks which
 * device's token to use. Otherwise a new device installation is built from the returned client and
 * company ids, and a second request returns its token.
 */
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Install;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Token;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Application.Token
{
    public abstract class BaseHttpTokenRequest : IHttpTokenRequest
    {
        private readonly ISystemInfo _systemInfo;
        private readonly IDeviceInfo _deviceInfo;
        private readonly IInstallAPI _installAPI;
        private readonly IDeviceInstallationCreator _deviceInstallationCreator;
        /// <summary>
        /// Called only when the first response contains at least one device, so implementations may
        /// assume Dispositivos is non-empty.
        /// </summary>
        protected abstract Task<string> GetTokenFromResponse(InstalacaoResponseDTO response);

        protected BaseHttpTokenRequest(ISystemInfo systemInfo, IDeviceInfo deviceInfo, IInstallAPI installAPI, IDeviceInstallationCreator deviceInstallationCreator)
        {
            // Every dependency is required; a null one fails at construction rather than at the
            // first request.
            ArgumentNullException.ThrowIfNull(systemInfo, nameof(systemInfo));
            ArgumentNullException.ThrowIfNull(deviceInfo, nameof(deviceInfo));
            ArgumentNullException.ThrowIfNull(installAPI, nameof(installAPI));
            ArgumentNullException.ThrowIfNull(deviceInstallationCreator, nameof(deviceInstallationCreator));
            _systemInfo = systemInfo;
            _deviceInfo = deviceInfo;
            _installAPI = installAPI;
            _deviceInstallationCreator = deviceInstallationCreator;
        }

        public async Task<string> RequestHttpTokenAsync(string clientToken)
        {
            var macaddress = await _systemInfo.GetPhysicalAddressAsync();
            // Materialized once, so the DTO carries a fixed list rather than a deferred sequence.
            var lista_macaddress = _systemInfo.GetAllPhysicalAddress(false).ToList();
            var numero_serial = await _deviceInfo.GetBIOSSerialNumberAsync();
            var is_vm = await _systemInfo.IsVirtualMachineAsync();
            var identificador_unico = await _systemInfo.GetUniqueIdAsync();

            var request = new TokenRequestDTO
            {
                token = clientToken,
                lista_macaddress = lista_macaddress,
                macaddress = macaddress,
                numero_serial = numero_serial,
                is_vm = is_vm,
                identificador_unico = identificador_unico
            };

            var response = await _installAPI.RequestTokenAsync(request);

            string deviceToken;

            if (response.Dispositivos.Any())
            {
                deviceToken = await GetTokenFromResponse(response);
            }
            else
            {
                var deviceInstallation = await _deviceInstallationCreator.CreateDeviceInstallation(response.cliente_id, response.empresa_id);
                // The response is replaced, so the returned token comes from this second call and
                // not from the first one.
                response = await _installAPI.RequestTokenAsync(deviceInstallation);
                deviceToken = response.token;
            }

            return deviceToken;
        }
    }
}
