using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Domain.Hardware;

/// <summary>
/// Processor data read from the system; clock speed in MHz, cache size in KB and usage in whole
/// percent. CpuCoreList starts empty and holds one entry per logical core that was sampled.
/// </summary>
public class CPU
{
    public string Name { get; set; }
    public string Manufacturer { get; set; }
    public uint CurrentClockSpeed { get; set; }
    public uint L3CacheSize { get; set; }
    public uint NumberOfCores { get; set; }
    public uint NumberOfLogicalProcessors { get; set; }
    public ulong PercentProcessorTime { get; set; }
    public List<CpuCore> CpuCoreList { get; set; } = new List<CpuCore>();
}
