/*
 * Supplies macOS hardware readings by overriding DeviceInfo members. Most values come from
 * injected parsers, facades and a collector, while CPU usage, processor name and system disk come
 * from running top, sysctl and diskutil through the inherited ProcessHelper. Some members build on
 * others: GetRAMAvailable calls GetRAMTotal, GetTemperatureAsync passes the GetProcessorNameAsync
 * result to the temperature factory, and GetCpuUsageDivisionFactorAsync returns the core count.
 * The class caches nothing, so each hardware-data member calls ParseMacHardwareDataType again.
 */
using System.IO.Abstractions;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Domain.Hardware;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

[SupportedOSPlatform("MacOS")]
public class MACDeviceInfo : DeviceInfo
{
    private readonly IMACHardwareDataTypeParser _macHardwareDataTypeParser;
    private readonly IMACMemoryDataTypeParser _macMemoryDataTypeParser;
    private readonly IMACVmStatParser _macVmStatParser;
    private readonly IMACStorageInfoCalculator _macStorageInfoCalculator;
    private readonly IMACTopProcessMemoryFacade _macTopProcessMemoryFacade;
    private readonly IMACCpuTemperatureFactory _macCpuTemperatureFactory;
    private readonly IPeripheralDeviceCollector _peripheralDeviceCollector;


    public MACDeviceInfo(IMACHardwareDataTypeParser macHardwareDataTypeParser,
                         IMACMemoryDataTypeParser macMemoryDataParser,
                         IMACVmStatParser macVmStatParser,
                         IMACStorageInfoCalculator macStorageInfoCalculator,
                         IMACTopProcessMemoryFacade macTopProcessMemoryFacade,
                         IMACCpuTemperatureFactory macCpuTemperatureFactory,
                         IPeripheralDeviceCollector peripheralDeviceCollector,
                         IProcessHelper processHelper,
                         ISystemInfo systemInfo,
                         ILogger<MACDeviceInfo> logger,
                         IFileSystem fileSystem)
        : base(fileSystem, systemInfo, processHelper, logger)
    {
        // Only the macOS-specific dependencies are checked here; the other arguments go straight
        // to the base constructor.
        ArgumentNullException.ThrowIfNull(macHardwareDataTypeParser);
        ArgumentNullException.ThrowIfNull(macMemoryDataParser);
        ArgumentNullException.ThrowIfNull(macVmStatParser);
        ArgumentNullException.ThrowIfNull(macStorageInfoCalculator);
        ArgumentNullException.ThrowIfNull(macTopProcessMemoryFacade);
        ArgumentNullException.ThrowIfNull(macCpuTemperatureFactory);
        ArgumentNullException.ThrowIfNull(peripheralDeviceCollector);

        _macHardwareDataTypeParser = macHardwareDataTypeParser;
        _macMemoryDataTypeParser = macMemoryDataParser;
        _macVmStatParser = macVmStatParser;
        _macStorageInfoCalculator = macStorageInfoCalculator;
        _macTopProcessMemoryFacade = macTopProcessMemoryFacade;
        _macCpuTemperatureFactory = macCpuTemperatureFactory;
        _peripheralDeviceCollector = peripheralDeviceCollector;
    }

    public override ValueTask<string> GetBIOSSerialNumberAsync()
    {
        var macHardwareDataType = _macHardwareDataTypeParser.ParseMacHardwareDataType();

        return new ValueTask<string>(macHardwareDataType.SerialNumber);
    }

    public override ValueTask<uint> GetCpuCoresAsync()
    {
        var macHardwareDataType = _macHardwareDataTypeParser.ParseMacHardwareDataType();

        return new ValueTask<uint>(macHardwareDataType.NumberOfCores);
    }

    public override ValueTask<double> GetCpuUsagePercentAsync()
    {
        var usagePercentage = 0.0;

        ProcessHelper.LaunchProcess("top", "-R -F -n 0 -l 2", -1, out var output, out _, out _);
        var regex = new Regex(@"^CPU usage: (.*)% user, (.*)% sys, (.*)% idle\s?$", RegexOptions.Multiline);

        var matches = regex.Matches(output);
        // With two samples (-l 2) top prints more than one CPU usage line, and the last match is
        // the one used; if no line matches, the result stays 0.
        var match = matches.LastOrDefault();

        if (match != null && match.Groups.Count > 3)
        {
            // A new NumberFormatInfo is used instead of the current culture, so the dot-separated
            // figures from top parse the same way on any system locale.
            var format = new System.Globalization.NumberFormatInfo()
            {
                CurrencyDecimalSeparator = "."
            };

            var userUsage = Convert.ToDouble(match.Groups[1].Value, format);
            var sysUsage = Convert.ToDouble(match.Groups[2].Value, format);

            // Idle time is left out, so for 'CPU usage: 5.12% user, 3.40% sys, 91.47% idle' the
            // result is 5.12 + 3.40 = 8.52.
            usagePercentage = userUsage + sysUsage;
        }

        return ValueTask.FromResult(usagePercentage);
    }

    public override async ValueTask<IEnumerable<DispositivoMemoria>> GetMemorySlotsAsync()
    {
        var values = await _macMemoryDataTypeParser.ParseMemoryDataType();

        // Each parsed slot maps to one DispositivoMemoria; the projection is lazy and runs when
        // the caller enumerates it.
        return values.Select(x => new DispositivoMemoria(x.MemoryType, x.Capacity, x.Speed, x.Manufacturer, x.PartNumber, x.Bank, x.SerialNumber));
    }

    public override async ValueTask<IEnumerable<PerifericoDispositivoModel>> GetPeripheralsAsync()
    {
        try
        {
            return await _peripheralDeviceCollector.GetPeripheralsAsync();
        }
        catch (Exception ex)
        {
            // A collector failure is logged and saved, and the method returns an empty sequence
            // instead of throwing.
            await Logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILURE_GET_INFORMATION_PNP_DEVICES);
        }

        return Enumerable.Empty<PerifericoDispositivoModel>();
    }

    public override ValueTask<string> GetProcessorNameAsync()
    {
        // The sysctl output is returned unchanged, and GetTemperatureAsync uses it to choose a
        // temperature reader.
        ProcessHelper.LaunchProcess("sysctl", "-n machdep.cpu.brand_string", -1, out var output, out var _, out _);

        return new ValueTask<string>(output);
    }

    public override ulong GetRAMAvailable()
    {
        // This blocks on the vm_stat parser. Available RAM is the hardware total minus the used
        // figure computed from the vm statistics, so 16 GiB total with 10 GiB used gives 6 GiB.
        var processStat = _macVmStatParser.GetMemory().GetAwaiter().GetResult();
        var totalMemory = GetRAMTotal();
        var usedMemory = processStat.CalculateUsedMemory();

        return totalMemory - usedMemory;
    }

    public override ulong GetRAMTotal()
    {
        var macHardwareDataType = _macHardwareDataTypeParser.ParseMacHardwareDataType();

        return macHardwareDataType.Memory;
    }

    public override ValueTask<IEnumerable<ProgramaConsumo>> GetSoftwaresHighMemoryAsync(int limit = 10)
    {
        // The limit goes to the facade unchanged, whereas GetSoftwaresHighCPUAsync trims its
        // result here.
        return ValueTask.FromResult(_macTopProcessMemoryFacade.GetApplicationsWithHighMemory(limit));
    }

    public override ValueTask<SystemStorage> GetStorageInfoAsync()
    {
        return ValueTask.FromResult(_macStorageInfoCalculator.GetSystemStorage());
    }

    public override string GetSystemDisk()
    {
        var diskInformation = string.Empty;
        var label = "Volume Name:";
        // LANG=C keeps diskutil's labels in English, so the 'Volume Name:' prefix can be found
        // whatever the system language is.
        var environmentVariable = new Dictionary<string, string>
        {
            { "LANG", "C" }
        };

        ProcessHelper.LaunchProcess("diskutil", "info /", -1, out var output, out var _, out var _, environmentVariable);
        var outputLines = output.Split('\n').Select(x => x.Trim()).ToArray();
        // Lines are trimmed first, so an indented label still matches. A line 'Volume Name: Data'
        // gives 'Data', and with no such line the method returns an empty string.
        var name = outputLines.FirstOrDefault(x => x.StartsWith(label));

        if (name != null)
        {
            diskInformation = name.Replace(label, string.Empty).Trim();
        }

        return diskInformation;
    }

    public override ValueTask<int> GetTotalMemorySlotsAsync()
    {
        var totalSlots = _macMemoryDataTypeParser.GetTotalMemorySlots();

        return ValueTask.FromResult(totalSlots);
    }

    protected override async ValueTask<double> GetTemperatureAsync()
    {
        var processorName = await GetProcessorNameAsync();
        // When the factory returns null, the method reports 0.
        var temperature = _macCpuTemperatureFactory.GetTemperatureInfo(processorName)?.GetCelsiusTemperature();

        return temperature ?? 0;
    }

    public override Task<IEnumerable<ProgramaConsumo>> GetSoftwaresHighCPUAsync(int limit = 10)
    {
        var result = _macTopProcessMemoryFacade.GetApplicationsWithHighCpu();
        // A negative limit keeps every application and 0 keeps none; a limit of 3 keeps the first
        // three in the facade's order.
        if (limit >= 0)
        {
            result = result.Take(limit);
        }

        return Task.FromResult(result);
    }

    public override async ValueTask<uint> GetCpuUsageDivisionFactorAsync()
    {
        // The division factor is the core count from the hardware data.
        return await GetCpuCoresAsync();
    }
}
