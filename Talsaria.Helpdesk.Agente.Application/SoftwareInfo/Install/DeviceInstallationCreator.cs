using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Install;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareInfo.Install
{
    /// <summary>
    /// Describes this machine for the server's new-device request, from the same readings the
    /// inventory uses.
    /// </summary>
    public class DeviceInstallationCreator : IDeviceInstallationCreator
    {
        private readonly ISystemInfo _systemInfo;
        private readonly IDeviceInfo _deviceInfo;
        private readonly ICurrentProcess _currentProcess;

        public DeviceInstallationCreator(ISystemInfo systemInfo, IDeviceInfo deviceInfo, ICurrentProcess currentProcess)
        {
            ArgumentNullException.ThrowIfNull(systemInfo);
            ArgumentNullException.ThrowIfNull(deviceInfo);
            ArgumentNullException.ThrowIfNull(currentProcess);

            _systemInfo = systemInfo;
            _deviceInfo = deviceInfo;
            _currentProcess = currentProcess;
        }

        /// <summary>
        /// The request carries no token: the server finds the client by the ids given here.
        /// Nickname, notes and proxy are left empty for the portal to fill in.
        /// </summary>
        public async Task<DispositivoInstalacaoDTO> CreateDeviceInstallation(int clientId, int companyId)
        {
            var storage = await _deviceInfo.GetStorageInfoAsync();

            return new DispositivoInstalacaoDTO
            {
                cliente_id = clientId,
                empresa_id = companyId,
                hostname = _systemInfo.GetComputerName(),
                is_servidor = await _systemInfo.IsServerAsync(),
                macaddres = await _systemInfo.GetPhysicalAddressAsync(),
                ip_interno = await _systemInfo.GetInternalIPAsync(),
                ip_externo = await _systemInfo.GetExternalIPAsync(),
                TipoDispositivo = TipoDispositivo.Desktop,
                tipo_agent_id = _systemInfo.GetAgentType(),
                is_vm = await _systemInfo.IsVirtualMachineAsync(),
                dominio = await _systemInfo.GetDomainAsync(),
                ram_total = _deviceInfo.GetRAMTotal().FormattedByteToGB(),
                ram_usage = await _deviceInfo.GetRAMUsagePercentAsync() + "%",
                processador = await _deviceInfo.GetProcessorNameAsync(),
                versao_client = _currentProcess.Version,
                mobile_storage_interno_total = storage.Total.FormattedByteToGB(),
                mobile_storage_interno_utilizado = storage.Used.FormattedByteToGB(),
                mobile_storage_interno_disponivel = storage.Free.FormattedByteToGB(),
                usuario_logado = await _systemInfo.GetUserNameAsync(),
                usuario_email_logado = await _systemInfo.GetUserEmailAsync(),
                total_processadores = (int)await _deviceInfo.GetCpuCoresAsync(),
                arquitetura_sistema_operacional = _systemInfo.GetSystemArchitecture(),
                is_agent = true,
                is_notebook = await _systemInfo.IsLaptopAsync(),
            };
        }
    }
}
