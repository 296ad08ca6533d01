namespace Talsaria.Helpdesk.Agente.Domain.Hardware;

/// <summary>
/// Storage totals of the machine in bytes: capacity, the part in use and the part still free.
/// </summary>
public class SystemStorage
{
    public SystemStorage(ulong total, ulong used, ulong free)
    {
        Total = total;
        Used = used;
        Free = free;
    }

    public ulong Total { get; }
    public ulong Used { get; }
    public ulong Free { get; }
}
