/*
 * Implements the hardware queries for Linux. It reads the proc and sysfs text files, and for some
 * values it runs the shell tools grep, df and dmidecode through the process helper. CPU load comes
 * from two /proc/stat snapshots taken 500 ms apart, and RAM figures come from /proc/meminfo lines
 * converted from kB to bytes. Memory slot data comes from the dmidecode parser, and peripherals
 * come from the collector. Both are bypassed on virtual machines where noted. Most methods are
 * synchronous and wrap their result in a completed ValueTask.
 */
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Extensions;
using Talsaria.Helpdesk.Agente.Domain.Hardware;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using Microsoft.Extensions.Logging;
using System.Diagnostics.CodeAnalysis;
using System.IO.Abstractions;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

[ExcludeFromCodeCoverage]
public class LinuxDeviceInfo : DeviceInfo
{
    private readonly IDmiDecodeMemoryParser _dmiDecodeMemoryParser;
    private readonly IPeripheralDeviceCollector _peripheralDeviceCollector;

    public LinuxDeviceInfo(IFileSystem fileSystem,
                           ISystemInfo systemInfo,
                           IProcessHelper processHelper,
                           IPeripheralDeviceCollector peripheralDeviceCollector,
                           IDmiDecodeMemoryParser dmiDecodeMemoryParser,
                           ILogger<LinuxDeviceInfo> logger)
        : base(fileSystem, systemInfo, processHelper, logger)
    {
        ArgumentNullException.ThrowIfNull(peripheralDeviceCollector, nameof(peripheralDeviceCollector));
        ArgumentNullException.ThrowIfNull(dmiDecodeMemoryParser, nameof(dmiDecodeMemoryParser));

        _peripheralDeviceCollector = peripheralDeviceCollector;
        _dmiDecodeMemoryParser = dmiDecodeMemoryParser;
    }

    /// <summary>
    /// Returns the first "model name" value in /proc/cpuinfo, trimmed, or an empty string when no
    /// line matches.
    /// </summary>
    public override ValueTask<string> GetProcessorNameAsync()
    {
        var processorName = string.Empty;
        string[] cpuinfo = TryReadLinesFromFile("/proc/cpuinfo");
        Regex r = new Regex(@"^model name\s+:\s+(.+)");

        foreach (string line in cpuinfo)
        {
            Match m = r.Match(line);
            if (m.Success && m.Groups.Count > 1)
            {
                processorName = m.Groups[1].Value.Trim();
                break;
            }
        }

        return ValueTask.FromResult(processorName);
    }

    public override ulong GetRAMTotal()
    {
        string[] meminfo = TryReadLinesFromFile("/proc/meminfo");
        // Only lines ending in "kB" are read. The value is converted to bytes, and 0 is returned
        // if the line is missing.
        return GetBytesFromLine(meminfo, "MemTotal:");
    }

    /// <summary>
    /// Available memory is MemFree + Buffers + Cached + SReclaimable − Shmem, all in bytes. For
    /// example, 1000 + 100 + 3000 + 200 − 50 (in kB) gives 4250 kB, which is 4,352,000 bytes.
    /// </summary>
    public override ulong GetRAMAvailable()
    {
        string[] meminfo = TryReadLinesFromFile("/proc/meminfo");
        ulong memFree = GetBytesFromLine(meminfo, "MemFree:");
        ulong cached = GetBytesFromLine(meminfo, "Cached:");
        ulong buffers = GetBytesFromLine(meminfo, "Buffers:");
        ulong sReclaimable = GetBytesFromLine(meminfo, "SReclaimable:");
        ulong shmem = GetBytesFromLine(meminfo, "Shmem:");

        // Reclaimable slab memory counts as available, while shared memory is taken out of the
        // cache figure because Cached includes it.
        cached = cached + sReclaimable - shmem;

        return memFree + buffers + cached;
    }

    public override ValueTask<double> GetCpuUsagePercentAsync()
    {
        // Averages the per-core figures, not the aggregate "cpu" line. This call blocks about 500
        // ms. Without per-core entries (no "siblings" line, as on ARM) the aggregate line is used.
        var cpu = GetCpu();
        return ValueTask.FromResult(cpu.CpuCoreList.Count > 0 ? cpu.CpuCoreList.Average(x => Convert.ToDouble(x.PercentProcessorTime)) : cpu.PercentProcessorTime);
    }

    public override ValueTask<uint> GetCpuCoresAsync()
    {
        var environment = new Dictionary<string, string> { { "LANG", "en_US.UTF-8" } };
        // grep -c prints how many lines contain "processor", so the count equals the number of
        // "processor" entries in /proc/cpuinfo. LANG is set for the child process.
        ProcessHelper.LaunchProcess("grep", "-c processor /proc/cpuinfo", -1, out var output, out _, out _, environment, null);

        // The output is parsed directly as the core count.
        return ValueTask.FromResult(uint.Parse(output));
    }

    /// <summary>
    /// Parses one CPU description from /proc/cpuinfo. Each line is tested against the patterns in
    /// order, and the first match is used. A later processor block overwrites earlier values, so
    /// the fields end up holding the last block's values. Sampling usage adds about 500 ms of
    /// blocking unless it is turned off.
    /// </summary>
    private CPU GetCpu(bool includePercentProcessorTime = true)
    {
        var lines = TryReadLinesFromFile("/proc/cpuinfo");
        var manufacturerRegex = new Regex(@"^vendor_id\s+:\s+(.+)");
        var nameRegex = new Regex(@"^model name\s+:\s+(.+)");
        var clockSpeedRegex = new Regex(@"^cpu MHz\s+:\s+(.+)");
        var cacheSizeRegex = new Regex(@"^cache size\s+:\s+(.+)\s+KB");
        var numberOfCoresRegex = new Regex(@"^cpu cores\s+:\s+(.+)");
        var numberOfLogicalProcessorsRegex = new Regex(@"^siblings\s+:\s+(.+)");

        CPU cpu = new CPU();

        foreach (var line in lines)
        {
            var m = manufacturerRegex.Match(line);
            if (m.Success && m.Groups.Count > 1)
            {
                cpu.Manufacturer = m.Groups[1].Value.Trim();
                continue;
            }

            m = nameRegex.Match(line);
            if (m.Success && m.Groups.Count > 1)
            {
                cpu.Name = m.Groups[1].Value.Trim();
                continue;
            }

            m = clockSpeedRegex.Match(line);
            if (m.Success && m.Groups.Count > 1)
            {
                if (double.TryParse(m.Groups[1].Value, out var clockSpeed))
                {
                    // Fractional MHz values are truncated, so 2394.457 becomes 2394.
                    cpu.CurrentClockSpeed = (uint)clockSpeed;
                }

                continue;
            }

            m = cacheSizeRegex.Match(line);
            if (m.Success && m.Groups.Count > 1)
            {
                // Only the number before " KB" is captured, so "8192 KB" stores 8192.
                if (uint.TryParse(m.Groups[1].Value, out var l3CacheSize))
                {
                    cpu.L3CacheSize = l3CacheSize;
                }

                continue;
            }

            m = numberOfCoresRegex.Match(line);
            if (m.Success && m.Groups.Count > 1)
            {
                if (uint.TryParse(m.Groups[1].Value, out var numberOfCores))
                {
                    cpu.NumberOfCores = numberOfCores;
                }

                continue;
            }

            m = numberOfLogicalProcessorsRegex.Match(line);
            if (m.Success && m.Groups.Count > 1)
            {
                if (uint.TryParse(m.Groups[1].Value, out var numberOfLogicalProcessors))
                {
                    cpu.NumberOfLogicalProcessors = numberOfLogicalProcessors;
                }
            }
        }

        // This fills PercentProcessorTime and the per-core list, and it blocks the thread for the
        // sampling delay.
        if (includePercentProcessorTime) { GetCpuUsage(cpu); }

        return cpu;
    }

    private void GetCpuUsage(CPU cpu)
    {
        var linesBefore = TryReadLinesFromFile("/proc/stat");
        // /proc/stat has a counter that keeps track of how much time the CPU spends in idle mode.
        // To calculate CPU usage, take two readings and see how much idly and non-idle time changes
        // between those two readings. The % of change to the idle time is the idle %,
        // the remaining time is the non-idle % (working %)
        // Here we are waiting 500ms between those two readings to get the most accurate check
        // of the processor usage possible.
        System.Threading.Tasks.Task.Delay(500).Wait();

        var linesAfter = TryReadLinesFromFile("/proc/stat");

        // If either read of /proc/stat returns no lines, the usage fields keep their defaults.
        if (linesBefore.Length == 0 || linesAfter.Length == 0) { return; }

        // The first line of /proc/stat is the aggregate "cpu" line, so this is the whole-machine
        // percentage.
        cpu.PercentProcessorTime = GetCpuPercentage(linesBefore[0], linesAfter[0]);

        // One entry is added per logical processor from the "siblings" count. A count of 0 leaves
        // the list empty, which makes GetCpuUsagePercentAsync use the aggregate value.
        for (var i = 0; i < cpu.NumberOfLogicalProcessors; i++)
        {
            string cpuStatLast = linesBefore.FirstOrDefault(s => s.StartsWith($"cpu{i}"));
            string cpuStatNow = linesAfter.FirstOrDefault(s => s.StartsWith($"cpu{i}"));

            if (!string.IsNullOrEmpty(cpuStatLast) && !string.IsNullOrEmpty(cpuStatNow))
            {
                CpuCore item = new CpuCore
                {
                    Name = i.ToString(),
                    PercentProcessorTime = GetCpuPercentage(cpuStatLast, cpuStatNow)
                };
                cpu.CpuCoreList.Add(item);
            }
        }
    }

    private ulong GetCpuPercentage(string cpuStatLast, string cpuStatNow)
    {
        // If you look at the /proc/stat file, you see something like this:
        // cpu  2846442 621881 1051490 66794751 29375720 2266 12663 0 0 0
        // The combined time the CPU has spent doing various things since boot is: 2846442 + 621881 + 1051490 + 66794751 + 29375720 + 2266 + 12663 = 100,949,213
        // The time the CPU has spent in the idle state since boot is the 4th number in the list: 66794751.
        // 66794751 / 100949213 = 66%.This means the CPU was idle for 66 % of the time, and therefore 34 % busy.
        // ignoring the first column

        //Split the string into an array of values
        List<string> lstCpuStatNow = cpuStatNow.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        //The first value on the list is the number of the processor,
        lstCpuStatNow.RemoveAt(0);
        //load the values with the same structure "cpuStatLast"
        List<string> lstCpuStatLast = cpuStatLast.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        lstCpuStatLast.RemoveAt(0);
        //The sum, remember that each variable already starts going through the structure.
        ulong sumCpuLast = 0, sumCpuNow = 0, totalCpu = 0, sumWork = 0, sumIdle = 0;

        foreach (var item in lstCpuStatNow)
        {
            if (ulong.TryParse(item, out var value))
            {
                sumCpuNow += value;
            }
        }

        foreach (var item in lstCpuStatLast)
        {
            if (ulong.TryParse(item, out var value))
            {
                sumCpuLast += value;
            }
        }

        // Both sums are cumulative tick counters, so their difference is the number of ticks that
        // passed in the sampling window.
        totalCpu = sumCpuNow - sumCpuLast;

        var diffIdle = (ulong)0;

        // Column index 3, counted after the label is removed, is the idle counter. If it is
        // missing or cannot be parsed, the idle difference stays 0 and the whole window counts as
        // work.
        if (lstCpuStatNow.Count > 3 && lstCpuStatLast.Count > 3 &&
            ulong.TryParse(lstCpuStatNow[3], out var cpuStatNowValue) && ulong.TryParse(lstCpuStatLast[3], out var cpuStatLastValue))
        {
            diffIdle = cpuStatNowValue - cpuStatLastValue;
        }

        sumIdle = diffIdle;
        sumWork = totalCpu - sumIdle;

        // Integer arithmetic truncates the result. For example, 200 total ticks with 150 idle
        // gives 100 × 50 / 200 = 25, and 201 ticks with 150 idle gives 25, not 25.37.
        return (100 * sumWork / totalCpu);
    }

    private ulong GetBytesFromLine(string[] meminfo, string token)
    {
        // StartsWith matches from the start of the line, so the token "Cached:" does not pick up
        // "SwapCached:".
        var line = meminfo.FirstOrDefault(line => line.StartsWith(token) && line.EndsWith("kB"));

        // "MemTotal:  16318480 kB" becomes 16318480 after the token and unit are removed, and then
        // 16,709,423,520 bytes.
        if (line != null && ulong.TryParse(line.Replace(token, string.Empty).Replace("kB", string.Empty).Trim(), out var value))
        {
            return value * 1024;
        }

        return 0;
    }

    public override ValueTask<string> GetBIOSSerialNumberAsync()
    {
        // Linux information: https://serverfault.com/questions/361336/how-to-get-the-serial-number-of-a-box-linux-or-windows-lan-only

        ProcessHelper.LaunchProcess("dmidecode", "-s system-serial-number", -1, out var output, out _, out _, null, null);

        // The raw standard output of dmidecode is returned as it is, without trimming.
        return ValueTask.FromResult(output);
    }

    /// <summary>
    /// Finds the df line whose last field is the root mount "/" and returns its first column, the
    /// device name. It returns an empty string if no such line exists.
    /// </summary>
    public override string GetSystemDisk()
    {
        var systemDisk = string.Empty;

        ProcessHelper.LaunchProcess("df", "", -1, out var output, out _, out _, null, null);
        var disks = output.Split('\n').Select(x => x.Trim()).FirstOrDefault(x => x.EndsWith("/"));

        if (disks != null)
        {
            var disk = disks.Split(' ', StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();

            if (disk != null)
            {
                systemDisk = disk;
            }
        }

        return systemDisk;
    }

    /// <summary>
    /// Sums the sizes from df in 1K blocks over the listed filesystem types, and multiplies each
    /// value by 1024 to get bytes.
    /// </summary>
    public override ValueTask<SystemStorage> GetStorageInfoAsync()
    {
        // Get storage information (based in: https://askubuntu.com/a/1085667)
        ulong storageSize = 0, storageSizeInUse = 0;

        //Get disk size 
        string command_storage_size = "--type btrfs --type ext3 --type ext4 --type ext2 --type vfat -k";
        ProcessHelper.LaunchProcess("df", command_storage_size, -1, out var output, out _, out _, null, null);

        // The first line of df output is the column header and is skipped.
        var drives_size = output.Split("\n", StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).Skip(1);

        foreach (var drives_line in drives_size)
        {
            var driveInfo = drives_line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Column 5 is the mount point, so mounts whose path contains "media", such as
            // removable drives, are left out of the totals.
            if (driveInfo[5].Contains("media"))
            {
                //Skip
                continue;
            }

            // Column 1 is the size in 1K blocks. For example, 1000 blocks add 1,024,000 bytes.
            storageSize += (ulong.Parse(driveInfo[1]) * 1024);

            storageSizeInUse += (ulong.Parse(driveInfo[3]) * 1024);
        }

        // The constructor receives the total, the total minus the column-3 sum, and the column-3
        // sum, in that order.
        return ValueTask.FromResult(new SystemStorage(storageSize, storageSize - storageSizeInUse, storageSizeInUse));
    }

    public override async ValueTask<int> GetTotalMemorySlotsAsync()
    {
        if (await SystemInfo.IsVirtualMachineAsync())
        {
            // O pacote dmidecode que obtém este dado, não tem o dado correto em dispositivos virtuais.
            return 0;
        }

        // This is only reached on physical machines.
        return _dmiDecodeMemoryParser.GetTotalMemorySlots();
    }

    public override async ValueTask<IEnumerable<DispositivoMemoria>> GetMemorySlotsAsync()
    {
        if (await SystemInfo.IsVirtualMachineAsync())
        {
            // Em máquinas virtuais, os chips de memórias apareceram como vazios no pacote dmidecode.
            return [];
        }

        // Slots that report size 0 are taken to be empty and are dropped before mapping.
        return _dmiDecodeMemoryParser
                .GetMemorySlots()
                .Where(x => x.Size != 0)
                .Select(x => new DispositivoMemoria(x.MemoryType, x.Size, x.Speed, x.Manufacturer, x.PartNumber, x.Locator, x.SerialNumber));
    }

    /// <summary>
    /// Takes the first thermal zone whose type file reads "x86_pkg_temp". It returns 0 when no such
    /// zone exists or its value cannot be parsed, and the base class then keeps that 0 for later
    /// calls.
    /// </summary>
    protected override ValueTask<double> GetTemperatureAsync()
    {
        double temperature = 0;
        string basePath = "/sys/class/thermal";

        var baseDirectories = GetDirectories(basePath);

        foreach (var directory in baseDirectories.Where(d => _fileSystem.Path.GetFileName(d).StartsWith("thermal_zone")))
        {
            var type = directory + System.IO.Path.DirectorySeparatorChar + "type";

            if (FileExists(type))
            {
                var typeContent = ReadAllText(type).Trim();

                if (typeContent == "x86_pkg_temp")
                {
                    var temperaturePath = directory + _fileSystem.Path.DirectorySeparatorChar + "temp";

                    if (FileExists(temperaturePath))
                    {
                        var temperatureContent = ReadAllText(temperaturePath).Trim();

                        if (double.TryParse(temperatureContent, out double temperatureValue))
                        {
                            // The temp file holds millidegrees Celsius, so 45000 becomes 45.0.
                            temperature = (temperatureValue / 1000);
                            break;
                        }
                    }
                }
            }
        }

        return ValueTask.FromResult(temperature);
    }

    /// <summary>
    /// This reads process data directly through System.Diagnostics.Process rather than the process
    /// helper. Take with a limit of 0 or less yields no entries.
    /// </summary>
    public override ValueTask<IEnumerable<ProgramaConsumo>> GetSoftwaresHighMemoryAsync(int limit = 10)
    {
        var physicalMemoryTotal = GetRAMTotal();
        var mb = (1 << 20);

        var softwares = System.Diagnostics.Process.GetProcesses()
                         .Select(x => new ProgramaConsumo
                         {
                             NomePrograma = x.ProcessName,
                             ConsumoMemoria = x.WorkingSet64 / mb,
                             ConsumoMemoriaPorcentagem = (x.WorkingSet64 * 100d / physicalMemoryTotal)
                         })
                         .OrderByDescending(x => x.ConsumoMemoria)
                         .Take(limit);

        return ValueTask.FromResult(softwares);
    }

    public override async ValueTask<IEnumerable<PerifericoDispositivoModel>> GetPeripheralsAsync()
    {
        try
        {
            return await _peripheralDeviceCollector.GetPeripheralsAsync();
        }
        catch (Exception ex)
        {
            // Collector failures are logged and saved, and an empty list is returned instead of an
            // exception.
            await Logger.LogErrorAndSaveToDB(ex, Linguagem.Resources.MSG_FAILURE_GET_INFORMATION_PNP_DEVICES);
        }

        return [];
    }
}
