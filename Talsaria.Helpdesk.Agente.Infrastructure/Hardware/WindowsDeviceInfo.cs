using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Hardware;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Abstractions;
using System.Management;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

/// <summary>
/// Windows readings come from WMI, the CPU temperature sensor and the fixed drives.
/// </summary>
[SupportedOSPlatform("Windows")]
[ExcludeFromCodeCoverage]
public class WindowsDeviceInfo : DeviceInfo
{
    private const string SCOPE = @"root\CIMV2";

    private readonly IWMI _wmi;
    private readonly ICPUTemperature _cpuTemperature;

    public WindowsDeviceInfo(IFileSystem fileSystem,
                             ISystemInfo systemInfo,
                             IProcessHelper processHelper,
                             IWMI wmi,
                             ICPUTemperature cpuTemperature,
                             ILogger<WindowsDeviceInfo> logger)
        : base(fileSystem, systemInfo, processHelper, logger)
    {
        ArgumentNullException.ThrowIfNull(wmi, nameof(wmi));
        ArgumentNullException.ThrowIfNull(cpuTemperature, nameof(cpuTemperature));

        _wmi = wmi;
        _cpuTemperature = cpuTemperature;
    }

    protected override async ValueTask<double> GetTemperatureAsync()
    {
        try
        {
            // The sensor gives 0 when it cannot be read, which the base class keeps as "no sensor".
            return Math.Round(_cpuTemperature.GetCelsiusTemperature(), 1);
        }
        catch (Exception ex)
        {
            await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_GETTEMPERATURE_FAILURE);
        }

        return 0;
    }

    public override async ValueTask<string> GetProcessorNameAsync()
    {
        try
        {
            return _wmi.SearchItens<string>("SELECT Name FROM Win32_Processor", SCOPE, "Name")?.Trim() ?? string.Empty;
        }
        catch (Exception ex)
        {
            await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILURE_GET_PROCESSORNAME);
        }

        return string.Empty;
    }

    /// <summary>
    /// Win32_OperatingSystem gives both values in kB; they are returned in bytes.
    /// </summary>
    public override ulong GetRAMTotal()
        => _wmi.SearchItens<ulong>("SELECT TotalVisibleMemorySize FROM Win32_OperatingSystem", SCOPE, "TotalVisibleMemorySize") * 1024;

    public override ulong GetRAMAvailable()
        => _wmi.SearchItens<ulong>("SELECT FreePhysicalMemory FROM Win32_OperatingSystem", SCOPE, "FreePhysicalMemory") * 1024;

    public override async ValueTask<double> GetCpuUsagePercentAsync()
    {
        try
        {
            // The formatted counter is already the share of all processors over the last second.
            return _wmi.SearchItens<ulong>("SELECT PercentProcessorTime FROM Win32_PerfFormattedData_PerfOS_Processor WHERE Name='_Total'", SCOPE, "PercentProcessorTime");
        }
        catch (Exception ex)
        {
            await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILURE_GET_CPU_USAGE);
        }

        return 0;
    }

    public override async ValueTask<uint> GetCpuCoresAsync()
    {
        try
        {
            uint cores = 0;

            // Logical processors of every socket, as /proc/cpuinfo counts them on Linux.
            using (var processors = _wmi.SearchItens("SELECT NumberOfLogicalProcessors FROM Win32_Processor", SCOPE))
                foreach (ManagementObject processor in processors)
                {
                    cores += Convert.ToUInt32(processor["NumberOfLogicalProcessors"]);
                }

            return cores;
        }
        catch (Exception ex)
        {
            await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILURE_GET_PROCESSOR_COUNT);
        }

        return 0;
    }

    public override async ValueTask<string> GetBIOSSerialNumberAsync()
    {
        try
        {
            return _wmi.SearchItens<string>("SELECT SerialNumber FROM Win32_BIOS", SCOPE, "SerialNumber")?.Trim() ?? string.Empty;
        }
        catch (Exception ex)
        {
            await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILURE_GET_BIOS_SN);
        }

        return string.Empty;
    }

    public override string GetSystemDisk()
        => Environment.GetEnvironmentVariable("SystemDrive") ?? "C:";

    /// <summary>
    /// Totals of the fixed drives that are ready, in bytes.
    /// </summary>
    public override async ValueTask<SystemStorage> GetStorageInfoAsync()
    {
        ulong total = 0, free = 0;

        try
        {
            foreach (var drive in _fileSystem.DriveInfo.GetDrives().Where(x => x.DriveType == DriveType.Fixed && x.IsReady))
            {
                total += (ulong)drive.TotalSize;
                free += (ulong)drive.TotalFreeSpace;
            }
        }
        catch (Exception ex)
        {
            await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_GET_TOTAL_STORAGE_FAILURE);
        }

        return new SystemStorage(total, total - free, free);
    }

    public override async ValueTask<int> GetTotalMemorySlotsAsync()
    {
        try
        {
            int slots = 0;

            using (var arrays = _wmi.SearchItens("SELECT MemoryDevices FROM Win32_PhysicalMemoryArray", SCOPE))
                foreach (ManagementObject array in arrays)
                {
                    slots += Convert.ToInt32(array["MemoryDevices"]);
                }

            return slots;
        }
        catch (Exception ex)
        {
            await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_WMI_GETMEMORYSLOTS_FAILURE);
        }

        return 0;
    }

    public override async ValueTask<IEnumerable<DispositivoMemoria>> GetMemorySlotsAsync()
    {
        var result = new List<DispositivoMemoria>();

        try
        {
            using (var modules = _wmi.SearchItens("SELECT SMBIOSMemoryType, Capacity, Speed, Manufacturer, PartNumber, DeviceLocator, SerialNumber FROM Win32_PhysicalMemory", SCOPE))
                foreach (ManagementObject module in modules)
                {
                    result.Add(new DispositivoMemoria(
                        (SMBIOSMemoryType)Convert.ToInt32(module["SMBIOSMemoryType"] ?? 0),
                        Convert.ToUInt64(module["Capacity"] ?? 0),
                        Convert.ToUInt32(module["Speed"] ?? 0),
                        module["Manufacturer"]?.ToString()?.Trim(),
                        module["PartNumber"]?.ToString()?.Trim(),
                        module["DeviceLocator"]?.ToString()?.Trim(),
                        module["SerialNumber"]?.ToString()?.Trim()));
                }
        }
        catch (Exception ex)
        {
            await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_LIST_MEMORY_DEVICES);
        }

        return result;
    }

    public override ValueTask<IEnumerable<ProgramaConsumo>> GetSoftwaresHighMemoryAsync(int limit = 10)
    {
        var physicalMemoryTotal = GetRAMTotal();
        // ConsumoMemoria is whole MiB, truncated.
        var mb = (1 << 20);

        // Processes that share a name are summed, so every svchost counts as one program.
        var softwares = System.Diagnostics.Process.GetProcesses()
                         .GroupBy(x => x.ProcessName)
                         .Select(x => new ProgramaConsumo
                         {
                             NomePrograma = x.Key,
                             ConsumoMemoria = x.Sum(p => p.WorkingSet64) / mb,
                             ConsumoMemoriaPorcentagem = (x.Sum(p => p.WorkingSet64) * 100d / physicalMemoryTotal)
                         })
                         .OrderByDescending(x => x.ConsumoMemoria)
                         .Take(limit);

        return ValueTask.FromResult(softwares);
    }

    /// <summary>
    /// Plug and play devices present, by their class; other classes are left out.
    /// </summary>
    public override async ValueTask<IEnumerable<PerifericoDispositivoModel>> GetPeripheralsAsync()
    {
        var result = new List<PerifericoDispositivoModel>();

        try
        {
            using (var devices = _wmi.SearchItens("SELECT Name, Manufacturer, PNPClass, Description FROM Win32_PnPEntity WHERE Present = TRUE", SCOPE))
                foreach (ManagementObject device in devices)
                {
                    var tipo = GetPeripheralType(device["PNPClass"]?.ToString());

                    if (tipo.HasValue)
                    {
                        result.Add(new PerifericoDispositivoModel(tipo.Value,
                            device["Name"]?.ToString(),
                            device["Manufacturer"]?.ToString(),
                            device["Description"]?.ToString()));
                    }
                }
        }
        catch (Exception ex)
        {
            await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILURE_GET_INFORMATION_PNP_DEVICES);
        }

        return result.Distinct();
    }

    private static TipoPeriferico? GetPeripheralType(string pnpClass) => pnpClass switch
    {
        "PrintQueue" or "Printer" => TipoPeriferico.Impressora,
        "Keyboard" => TipoPeriferico.Teclado,
        "Monitor" => TipoPeriferico.Monitor,
        "Mouse" => TipoPeriferico.Mouse,
        "Camera" or "Image" => TipoPeriferico.Camera,
        "MEDIA" or "AudioEndpoint" => TipoPeriferico.Midia,
        _ => null
    };
}
