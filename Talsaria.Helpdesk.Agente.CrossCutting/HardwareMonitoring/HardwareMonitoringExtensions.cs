/*
 * Registers a transient factory that assembles the hardware monitor manager from four monitors,
 * all reading their settings from the same monitoring configuration service. Device and storage
 * info are resolved from the container, where AddHardwareInfo registers them for Windows, Linux
 * and macOS.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Application.HardwareMonitoring;
using Talsaria.Helpdesk.Agente.Application.HardwareMonitoring.Interfaces;
using Talsaria.Helpdesk.Agente.Application.HardwareMonitoring.Manager;

namespace Talsaria.Helpdesk.Agente.CrossCutting.HardwareMonitoring;

[ExcludeFromCodeCoverage]
public static class HardwareMonitoringExtensions
{
    public static IServiceCollection AddHardwareMonitoring(this IServiceCollection services)
    {
        // Each resolution builds a new manager with fresh monitors; the factory throws
        // InvalidOperationException if any of the three required services is not registered.
        services.AddTransient<IHardwareMonitorManager>(s => 
        {
            IConfiguracaoMonitoramentoService configuracaoMonitoramento = s.GetRequiredService<IConfiguracaoMonitoramentoService>();

            IDeviceInfo deviceInfo = s.GetRequiredService<IDeviceInfo>();

            IStorageInfo storageInfo = s.GetRequiredService<IStorageInfo>();

            HardwareMonitorManager hardwareMonitorManager = new HardwareMonitorManager();

            // Order is RAM, CPU, temperature, storage; only the storage monitor reads
            // IStorageInfo, and the other three use IDeviceInfo.
            hardwareMonitorManager.Add(new RAMMemoryMonitor(configuracaoMonitoramento, deviceInfo));

            hardwareMonitorManager.Add(new CPUMonitor(configuracaoMonitoramento, deviceInfo));

            hardwareMonitorManager.Add(new TemperatureMonitor(configuracaoMonitoramento, deviceInfo));

            hardwareMonitorManager.Add(new StorageMonitor(configuracaoMonitoramento, storageInfo));

            return hardwareMonitorManager;
        });

        return services;
    }
}
