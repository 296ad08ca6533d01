namespace Talsaria.Helpdesk.Agente.Domain.Hardware;

/// <summary>
/// Usage of one logical core in whole percent; the name is the core number.
/// </summary>
public class CpuCore
{
    public string Name { get; set; }
    public ulong PercentProcessorTime { get; set; }
}
