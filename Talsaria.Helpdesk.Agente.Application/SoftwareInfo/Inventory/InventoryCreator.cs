/*
 * Builds a snapshot of the local machine's hardware, operating system, network and agent state and
 * packs it into an InformacoesDispositivoDTO. GetInventoryAsync drives the flow. It assembles a
 * Dispositivo, then a Sistema, and hands both to CreateInventoryAsync. That method queries the
 * injected collectors again for the remaining fields and maps the collection results through
 * AutoMapper. The motherboard collector holds state: its properties are read after GetDeviceAsync
 * has called ReadMotherBoardInformationAsync, so the device step runs before the DTO is built.
 * Every query is awaited one after another, never in parallel.
 */
using AutoMapper;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Inventory;
using Talsaria.Helpdesk.Agente.Application.Interfaces.TeamViewer;
using Talsaria.Helpdesk.Agente.Application.Network;
using Talsaria.Helpdesk.Agente.Application.Software;
using Talsaria.Helpdesk.Agente.Application.SilentInstall.Winget;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareInfo.Inventory
{
    public class InventoryCreator : IInventoryCreator
    {
        private readonly IInstalledSoftware _installedSoftware;
        private readonly IDeviceInfo _deviceInfo;
        private readonly ISystemInfo _systemInfo;
        private readonly IMotherBoardInfo _motherBoardInfo;
        private readonly ICurrentProcess _currentProcess;
        private readonly ITeamViewerInfo _teamViewerInfo;
        private readonly IVideoCardInformationCollector _videoCardInformationCollector;
        private readonly INetworkManager _networkManager;
        private readonly IMapper _mapper;
        private readonly IWingetPackageManagerAdapter _wingetVerifier;

        /// <summary>
        /// Takes one collector for each part of the inventory. The AutoMapper instance is used only
        /// to turn the video card, network and memory slot lists into their DTO types.
        /// </summary>
        public InventoryCreator(IInstalledSoftware installedSoftware,
                                ISystemInfo systemInfo,
                                IDeviceInfo deviceInfo,
                                IMotherBoardInfo motherBoardInfo,
                                ICurrentProcess currentProcess,
                                ITeamViewerInfo teamViewerInfo,
                                IVideoCardInformationCollector videoCardInformationCollector,
                                INetworkManager networkManager,
                                IWingetPackageManagerAdapter wingetVerifier,
                                IMapper mapper)
        {
            ArgumentNullException.ThrowIfNull(installedSoftware);
            ArgumentNullException.ThrowIfNull(systemInfo);
            ArgumentNullException.ThrowIfNull(deviceInfo);
            ArgumentNullException.ThrowIfNull(motherBoardInfo);
            ArgumentNullException.ThrowIfNull(currentProcess);
            ArgumentNullException.ThrowIfNull(teamViewerInfo);
            ArgumentNullException.ThrowIfNull(videoCardInformationCollector);
            ArgumentNullException.ThrowIfNull(networkManager);
            ArgumentNullException.ThrowIfNull(mapper);

            _installedSoftware = installedSoftware;
            _systemInfo = systemInfo;
            _motherBoardInfo = motherBoardInfo;
            _currentProcess = currentProcess;
            _deviceInfo = deviceInfo;
            _teamViewerInfo = teamViewerInfo;
            _videoCardInformationCollector = videoCardInformationCollector;
            _networkManager = networkManager;
            _wingetVerifier = wingetVerifier;
            _mapper = mapper;
        }

        /// <summary>
        /// Order matters here. GetDeviceAsync loads the motherboard data that CreateInventoryAsync
        /// later reads from the same collector. The Dispositivo and Sistema supply the hostname,
        /// RAM, OS name, version, licence and server flag of the DTO.
        /// </summary>
        public async Task<InformacoesDispositivoDTO> GetInventoryAsync()
        {
            Dispositivo dispositivo = await GetDeviceAsync();
            Sistema sistema = await GetSystemAsync();
            return await CreateInventoryAsync(dispositivo, sistema);
        }

        /// <summary>
        /// Combines the name, version and licence key reported for the installed operating system
        /// with a server or desktop classification from ISystemInfo.
        /// </summary>
        public async ValueTask<Sistema> GetSystemAsync()
        {
            var sistema = await _installedSoftware.GetOperatingSystemAsync();
            string nome = sistema.Nome;
            string versao = sistema.Versao;
            // IsServerAsync is asked here and again in GetDeviceAsync, so one inventory run
            // queries it twice.
            TipoSistema tipo = await _systemInfo.IsServerAsync() ? TipoSistema.Servidor : TipoSistema.Desktop;

            return new Sistema(nome, versao, tipo, sistema.ChaveLicenca);
        }

        public async ValueTask<Dispositivo> GetDeviceAsync()
        {
            // Awaited first so that the motherboard collector has been read before its
            // SerialNumber and Manufacturer properties are used in the initializer below.
            await _motherBoardInfo.ReadMotherBoardInformationAsync();
            
            // Tipo is always stored as the Desktop value cast to int, even on servers. The server
            // distinction is carried only by Papel, which is Servidor when IsServerAsync returns
            // true and Workstation otherwise. The RAM total goes through FormattedByteToGB before
            // it is stored.
            Dispositivo dispositivo = new()
            {
                Nome = _systemInfo.GetComputerName(),
                MemoriaRam = _deviceInfo.GetRAMTotal().FormattedByteToGB(),
                NumeroSerialPlacaMae = _motherBoardInfo.SerialNumber,
                PlacaMae = _motherBoardInfo.Manufacturer,
                Processador = await _deviceInfo.GetProcessorNameAsync(),
                Tipo = (int)TipoDispositivo.Desktop,
                Papel = await _systemInfo.IsServerAsync() ? PapelDispositivo.Servidor : PapelDispositivo.Workstation,
            };

            return dispositivo;
        }

        /// <summary>
        /// Private and reached only through GetInventoryAsync, so it can rely on GetDeviceAsync
        /// having already read the motherboard collector.
        /// </summary>
        private async Task<InformacoesDispositivoDTO> CreateInventoryAsync(Dispositivo dispositivo, Sistema sistema)
        {
            // The external IP and MAC address are fetched ahead of the initializer. The remaining
            // values are awaited inside it in the order the members are listed, because object
            // initializer assignments run top to bottom.
            string externalIp = await _systemInfo.GetExternalIPAsync();
            string macAddress = await _systemInfo.GetPhysicalAddressAsync();
            // One storage query feeds three fields. Total, Free and Used are each converted with
            // FormattedByteToGB, so all three come from the same reading.
            var storage = await _deviceInfo.GetStorageInfoAsync();

            // Several values are derived rather than copied. CPU and RAM usage are the returned
            // numbers with a percent sign appended, so 37 becomes "37%". The temperature goes
            // through ToFormatedFloat with an argument of 2. IsServidor is true only when the
            // device role is Servidor. The OS version fills the service pack field. The processor
            // name is queried again instead of reused from the Dispositivo.
            var inventory = new InformacoesDispositivoDTO()
            {
                hostname = dispositivo.Nome,
                SistemaOperacional = sistema.Nome,
                RamTotal = dispositivo.MemoriaRam,
                VersaoClient = _currentProcess.Version,
                MobileStorageInternoTotal = storage.Total.FormattedByteToGB(),
                MobileStorageInternoDisponivel = storage.Free.FormattedByteToGB(),
                MacAddress = macAddress,
                TotalProcessadores = await _deviceInfo.GetCpuCoresAsync(),
                ArquiteturaSistemaOperacional = _systemInfo.GetSystemArchitecture(),
                IpInterno = await _systemInfo.GetInternalIPAsync(),
                IpExterno = externalIp,
                SistemaOperacionalLicenca = sistema.Licenca,
                SistemaOperacionalServicePack = sistema.Versao,
                Processador = await _deviceInfo.GetProcessorNameAsync(),
                UsoCpu = await _deviceInfo.GetCpuUsagePercentAsync() + "%",
                UsoRam = await _deviceInfo.GetRAMUsagePercentAsync() + "%",
                TemperaturaCpu = (await _deviceInfo.GetCelsiusTemperatureAsync()).ToFormatedFloat(2),
                TeamViewerId = await _teamViewerInfo.GetIdAsync(),
                Dominio = await _systemInfo.GetDomainAsync(),
                PlacaMae = _motherBoardInfo.Manufacturer,
                PlacaMaeSerial = _motherBoardInfo.SerialNumber,
                UsuarioLogado = await _systemInfo.GetUserNameAsync(),
                UsuarioEmailLogado = await _systemInfo.GetUserEmailAsync(),
                NumeroSerial = await _deviceInfo.GetBIOSSerialNumberAsync(),
                SistemaOperacionalDisco = _deviceInfo.GetSystemDisk(),
                SistemaOperacionalVersaoBuild = await _systemInfo.GetSystemBuildAsync(),
                PlacaMaeProduct = _motherBoardInfo.Product,
                PlacaMaeModelo = _motherBoardInfo.Model,
                ModeloNotebook = await _systemInfo.GetLaptopModelAsync(),
                FirewallAtivo = _systemInfo.IsFirewallActive(),
                SistemaOperacionalAtualizado = await _systemInfo.IsSystemUpdatedAsync(),
                UpdateAtivo = await _systemInfo.IsAutomaticUpdateEnableAsync(),
                WingetInstalado = _wingetVerifier.IsInstalled(),
                
                
                PlacasDeVideo = _mapper.Map<IEnumerable<PlacaDeVideoDTO>>(await _videoCardInformationCollector.GetVideoCardsAsync()),
                Redes = _mapper.Map<IEnumerable<ConexaoRedeDTO>>(await _networkManager.GetNetworkInterfacesAsync()),
                SlotsMemoria = _mapper.Map<IEnumerable<DispositivoMemoriaDTO>>(await _deviceInfo.GetMemorySlotsAsync()),
                IdentificadorUnico = await _systemInfo.GetUniqueIdAsync(),
                Mascara = await _systemInfo.GetNetworkMaskAsync(),
                IsServidor = dispositivo.Papel == PapelDispositivo.Servidor,
                IsVM = await _systemInfo.IsVirtualMachineAsync(),
                MobileStorageInternoUtilizado = storage.Used.FormattedByteToGB(),
                TotalMaximoSlots = await _deviceInfo.GetTotalMemorySlotsAsync(),
                TipoDispositivo = TipoDispositivo.Desktop,
                TipoAgentId = _systemInfo.GetAgentType(),
            };

            return inventory;
        }
    }
}
