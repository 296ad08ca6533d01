namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// One process row of top with its memory size in bytes.
/// </summary>
public class MACTopMemory
{
    public MACTopMemory(int pid, string command, ulong memorySize)
    {
        Pid = pid;
        Command = command;
        MemorySize = memorySize;
    }

    public int Pid { get; }
    public string Command { get; }
    public ulong MemorySize { get; }
}
