/*
 * Registers the hardware and alert-monitoring services in the DI container, choosing concrete
 * implementations by the operating system detected at startup. The IGC adapter, the disk alert and
 * the alert manager factory are registered for every platform, and then one platform block
 * supplies IGCManager, IDeviceInfo, IStorageInfo and that platform's helper parsers. The alert
 * manager factory depends on those platform entries, but it only runs when the manager is
 * resolved, so registration order within this method does not matter.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Memory;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.CPU;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Memory;
using Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta;
using Talsaria.Helpdesk.Agente.Application.MonitoramentoAlerta.Interfaces;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Infrastructure.Hardware;
using Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Infrastructure.Memory;
using Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.Cpu;
using Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.Helpers;
using Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo.Memory;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Hardware;

[ExcludeFromCodeCoverage]
public static class HardwareInfoExtensions
{
    /// <summary>
    /// Returns the same collection so calls can be chained; calling it twice adds duplicate
    /// registrations, and for single resolution the later one wins.
    /// </summary>
    public static IServiceCollection AddHardwareInfo(this IServiceCollection services)
    {
        services.AddSingleton<IGC, GCAdapter>();

        // Transient, so each alert manager built below receives its own disk alert instance.
        services.AddTransient<IMonitoramentoAlertaDisco, MonitoramentoAlertaDisco>();

        // The manager is built by hand so its four alert monitors are attached in a fixed order;
        // as a transient registration, every resolution creates a new manager and new monitors,
        // while the resolved dependencies keep their own lifetimes (IGCManager and IDeviceInfo are
        // singletons here).
        services.AddTransient<IMonitoramentoAlertaManager>(s =>
        {
            // GetRequiredService throws InvalidOperationException when no IGCManager or
            // IDeviceInfo was registered, as on an OS other than Windows, Linux or macOS;
            // IAlertaSituacaoService must come from elsewhere in the container.
            IGCManager gcManager = s.GetRequiredService<IGCManager>();

            IAlertaSituacaoService alertaSituacaoService = s.GetRequiredService<IAlertaSituacaoService>();

            IDeviceInfo deviceInfo = s.GetRequiredService<IDeviceInfo>();

            // Each monitor gets a logger typed to its own class, so its log category names the
            // specific alert.
            var loggerMonitoramentoAlertaMemoriaRAM = s.GetRequiredService<ILogger<MonitoramentoAlertaMemoriaRAM>>();

            var loggerMonitoramentoAlertaProcessamento = s.GetRequiredService<ILogger<MonitoramentoAlertaProcessamento>>();

            var loggerMonitoramentoAlertaTemperatura = s.GetRequiredService<ILogger<MonitoramentoAlertaTemperatura>>();

            var loggerMonitoramentoAlertaEspacoDiscoGlobal = s.GetRequiredService<ILogger<MonitoramentoAlertaEspacoDiscoGlobal>>();

            // The disk alert and the GC manager go through the constructor, while the per-metric
            // alerts are attached with Add.
            MonitoramentoAlertaManager monitoramentoAlertaManager =
                new MonitoramentoAlertaManager(s.GetRequiredService<IMonitoramentoAlertaDisco>(), gcManager);

            // Order is RAM, processing, temperature, global disk space; all four share one
            // alert-situation service and one device info instance.
            monitoramentoAlertaManager.Add(new MonitoramentoAlertaMemoriaRAM(alertaSituacaoService, deviceInfo, loggerMonitoramentoAlertaMemoriaRAM));

            monitoramentoAlertaManager.Add(new MonitoramentoAlertaProcessamento(alertaSituacaoService, deviceInfo, loggerMonitoramentoAlertaProcessamento));

            monitoramentoAlertaManager.Add(new MonitoramentoAlertaTemperatura(alertaSituacaoService, deviceInfo, loggerMonitoramentoAlertaTemperatura));

            monitoramentoAlertaManager.Add(new MonitoramentoAlertaEspacoDiscoGlobal(alertaSituacaoService, deviceInfo, loggerMonitoramentoAlertaEspacoDiscoGlobal));

            return monitoramentoAlertaManager;
        });

        // At most one branch runs, so a single platform's implementations are registered.
        if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
        {
            // Only Windows uses DefaultGCManager and registers ICPUTemperature, ICPUIDSDK and
            // ISSDChecker; Linux and macOS register NoGCManager instead.
            services.AddSingleton<IGCManager, DefaultGCManager>();

            services.AddSingleton<ICPUTemperature, WindowsCPUTemperature>();

            services.AddSingleton<ICPUIDSDK, CPUIDSDK>();

            services.AddSingleton<IDeviceInfo, WindowsDeviceInfo>();

            services.AddSingleton<IStorageInfo, WindowsStorageInfo>();

            services.AddSingleton<ISSDChecker, Infrastructure.Hardware.WindowsSSDChecker>();
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            // The container builds these singletons lazily on first request, so their order inside
            // this block does not affect resolution.
            services.AddSingleton<IGCManager, NoGCManager>();

            services.AddSingleton<IDmiDecodeMemoryManufacturer, DmiDecodeMemoryManufacturer>();

            services.AddSingleton<IDmiDecodeMemoryParser, DmidecodeMemoryParser>();

            services.AddSingleton<IDeviceInfo, LinuxDeviceInfo>();

            services.AddSingleton<ILsusbParser, LsusbParser>();

            services.AddSingleton<IInputDeviceParser, LinuxInputDeviceParser>();

            services.AddSingleton<ILspciSoundParser, LspciSoundParser>();

            services.AddSingleton<IXdpyinfoParser, XdpyInfoParser>();

            services.AddSingleton<IVendorFileParser, VendorFileParser>();

            services.AddSingleton<IPeripheralDeviceCollector, LinuxPeripheralDeviceCollector>();

            services.AddSingleton<IBlkIdParser, BlkIdParser>();

            services.AddSingleton<IDfParser, DfParser>();

            services.AddSingleton<IFdiskParser, FdiskParser>();

            services.AddSingleton<ILsblkParser, LsblkParser>();

            services.AddSingleton<ILshwDiskParser, LshwDiskParser>();

            services.AddSingleton<ISmartctlParser, SmartctlParser>();

            services.AddSingleton<IStorageInfo, LinuxStorageInfo>();
        }
        else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
        {
            services.AddSingleton<IGCManager, NoGCManager>();

            services.AddSingleton<IMACTopMemoryParser, MACTopMemoryParser>();

            services.AddSingleton<IMACTopCpuParser, MACTopCpuParser>();

            services.AddSingleton<IMACPsProcessNameParser, MACPsProcessNameParser>();

            services.AddSingleton<IMACNsApplicationHelper, MACNsApplicationHelper>();

            services.AddSingleton<IMACTopProcessMemoryFacade, MACTopProcessMemoryFacade>();

            services.AddSingleton<IDeviceInfo, MACDeviceInfo>();

            services.AddSingleton<IMACDiskDataTypeParser, MACDiskDataTypeParser>();

            services.AddSingleton<IMACSmartctlDataCollector, MACSmartctlDataCollector>();

            services.AddSingleton<IMACSmartctlDataParser, MACSmartctlDataParser>();

            services.AddSingleton<IStorageInfo, MACStorageInfo>();

            // Two implementations share this service type: a single resolution of
            // IMACCpuTemperature yields the last, MACAppleCpuTemperature, while
            // IEnumerable<IMACCpuTemperature> yields both, Intel first.
            services.AddSingleton<IMACCpuTemperature, MACIntelCpuTemperature>();

            services.AddSingleton<IMACCpuTemperature, MACAppleCpuTemperature>();

            services.AddSingleton<IMACCpuTemperatureFactory, MACCpuTemperatureFactory>();

            services.AddSingleton<IPeripheralDeviceCollector, MACPeripheralDeviceCollector>();

            services.AddSingleton<IMACPrinterDataTypeParser, MACPrinterDataTypeParser>();

            services.AddSingleton<IMACAudioDataTypeParser, MACAudioDataTypeParser>();

            services.AddSingleton<IMACCameraDataTypeParser, MACCameraDataTypeParser>();

            services.AddSingleton<IMACDisplayDataTypeParser, MACDisplayDataTypeParser>();

            services.AddSingleton<IMACUSBDataTypeParser, MACUSBDataTypeParser>();
        }

        return services;
    }
}
