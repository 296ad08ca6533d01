/*
 * Defines the shared base for platform-specific hardware queries. Subclasses supply the raw
 * readings: temperature, RAM totals, disks, memory slots and serial numbers. The base class builds
 * the combined results from them: a cached temperature that is skipped on virtual machines, a RAM
 * usage percentage, and a per-program CPU ranking. The ranking is taken by sampling every process
 * at the same time. The only mutable state is the last temperature. Each collection method catches
 * its own failures and returns a default value instead of throwing.
 */
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Hardware;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Infrastructure.Utils;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;
using System.IO.Abstractions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

[ExcludeFromCodeCoverage]
public abstract class DeviceInfo : BaseFileReader, IDeviceInfo
{
    /// <summary>
    /// Starts as NaN, so the first call always queries. Once 0 has been stored, whether for a
    /// virtual machine or because the sensor read produced 0, every later call on this instance
    /// returns 0 at once. Any nonzero reading is fetched again on each call.
    /// </summary>
    private double _lastTemperature = double.NaN;
    public DeviceInfo(IFileSystem fileSystem, 
                      ISystemInfo systemInfo,
                      IProcessHelper processHelper,
                      ILogger<DeviceInfo> logger)
                      : base(fileSystem)
    {
        ArgumentNullException.ThrowIfNull(systemInfo, nameof(systemInfo));
        ArgumentNullException.ThrowIfNull(logger, nameof(logger));
        ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));

        SystemInfo = systemInfo;
        Logger = logger;
        ProcessHelper = processHelper;
    }

    protected ISystemInfo SystemInfo { get; }
    protected ILogger<DeviceInfo> Logger { get; }
    protected IProcessHelper ProcessHelper { get; }
    protected abstract ValueTask<double> GetTemperatureAsync();

    public async ValueTask<double> GetCelsiusTemperatureAsync()
    {
        if (_lastTemperature == 0) { return _lastTemperature; }

        // On a virtual machine the subclass sensor read is skipped and 0 is stored. The check
        // above then makes that 0 permanent for this instance.
        _lastTemperature = await SystemInfo.IsVirtualMachineAsync() ? 0 : await GetTemperatureAsync();

        return _lastTemperature;
    }

    public abstract ValueTask<string> GetProcessorNameAsync();

    public async ValueTask<double> GetRAMUsagePercentAsync()
    {
        double porcentagem_memoria_utilizada = 0.0f;

        try
        {
            double somar_total_memoria, somar_memoria_disponivel, total_memoria_usada;

            somar_total_memoria = GetRAMTotal();
            somar_memoria_disponivel = GetRAMAvailable();
            total_memoria_usada = somar_total_memoria - somar_memoria_disponivel;

            // Both totals come from the subclass in bytes. For example, a total of 8 GiB with 2
            // GiB available gives 6 GiB used, which is 75.0 percent, rounded to two decimals.
            porcentagem_memoria_utilizada = Math.Round((total_memoria_usada * 100 / somar_total_memoria), 2);
        }
        catch (Exception e)
        {
            // A failure in either subclass read is logged and saved, and the method returns 0
            // instead of throwing.
            await Logger.LogErrorAndSaveToDB(e, Resources.MSG_FAILURE_GET_RAM_USAGE);
        }

        return porcentagem_memoria_utilizada;
    }

    public abstract ulong GetRAMTotal();
    public abstract ulong GetRAMAvailable();
    public abstract ValueTask<double> GetCpuUsagePercentAsync();
    public abstract ValueTask<uint> GetCpuCoresAsync();

    public virtual async Task<IEnumerable<ProgramaConsumo>> GetSoftwaresHighCPUAsync(int limit = 10)
    {
        List<ProgramaConsumo> result = [];

        try
        {
            // Every process except "Idle" is sampled on its own thread-pool task. This lets the
            // roughly 500 ms sampling windows overlap instead of adding up one process after
            // another.
            await Task.WhenAll(ProcessHelper.GetAllProcess()
                                            .Where(process => process.ProcessName != "Idle")
                                            .Select(process => Task.Run(() =>
            {
                // Each task disposes the process it sampled, even when sampling throws.
                using (process)
                {
                    try
                    {
                        var cpu = GetCPUByProcess(process);

                        if (cpu > 0)
                        {
                            // The tasks run at the same time, and List is not safe for concurrent
                            // Add, so every insertion is serialized on the list itself.
                            lock (result)
                            {
                                result.Add(new ProgramaConsumo
                                {
                                    ConsumoProcessamento = Math.Round(cpu, 1),
                                    NomePrograma = process.ProcessName
                                });
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A process that exits or denies access during sampling is logged and left
                        // out, and the other processes are still collected.
                        Logger.LogError(ex, Resources.MSG_FAILED_GET_PROCESSING_INFORMATION, process.ProcessName);
                    }
                }
            })));
        }
        catch (Exception ex)
        {
            await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_GET_COMPUTER_PROCESSES);
        }

        // Processes with the same name are merged by summing their rounded shares. For example,
        // two "chrome" entries at 3.5 and 1.2 become one entry at 4.7, and the entries are then
        // ordered from highest to lowest.
        var groupStep = result.GroupBy(software => software.NomePrograma).Select(programaGroup => new ProgramaConsumo
        {
            ConsumoProcessamento = programaGroup.Sum(x => x.ConsumoProcessamento),
            NomePrograma = programaGroup.Key
        }).OrderByDescending(x => x.ConsumoProcessamento);

        // A limit of zero or less returns every grouped program. Otherwise only the top entries
        // are returned.
        return limit <= 0 ? groupStep : groupStep.Take(limit);
    }

    /// <summary>
    /// Measures CPU time consumed over a wall-clock window and scales it by the logical processor
    /// count. For example, 100 ms of CPU in 500 ms on 2 processors gives 100 / (2 × 500) × 100 = 10
    /// percent.
    /// </summary>
    private double GetCPUByProcess(System.Diagnostics.Process process)
    {
        var startTime = DateTime.UtcNow;
        var startCpuUsage = process.TotalProcessorTime;

        // This blocks the current thread, which is why the caller runs it inside Task.Run.
        Thread.Sleep(500);

        var endTime = DateTime.UtcNow;

        var cpuUsedMs = (process.TotalProcessorTime - startCpuUsage).TotalMilliseconds;
        var totalMsPassed = (endTime - startTime).TotalMilliseconds;

        return ((cpuUsedMs / (Environment.ProcessorCount * totalMsPassed)) * 100f);
    }

    public abstract string GetSystemDisk();
    public abstract ValueTask<SystemStorage> GetStorageInfoAsync();
    public abstract ValueTask<int> GetTotalMemorySlotsAsync();
    public abstract ValueTask<IEnumerable<ProgramaConsumo>> GetSoftwaresHighMemoryAsync(int limit = 10);
    public abstract ValueTask<IEnumerable<PerifericoDispositivoModel>> GetPeripheralsAsync();
    public abstract ValueTask<string> GetBIOSSerialNumberAsync();
    public abstract ValueTask<IEnumerable<DispositivoMemoria>> GetMemorySlotsAsync();
    public virtual ValueTask<uint> GetCpuUsageDivisionFactorAsync() => ValueTask.FromResult(1u);
}
