namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// One process row of top with its CPU usage in percent.
/// </summary>
public class MACTopCpu
{
    public MACTopCpu(int pid, string command, double cpuUsage)
    {
        Pid = pid;
        Command = command;
        CpuUsage = cpuUsage;
    }

    public int Pid { get; }
    public string Command { get; }
    public double CpuUsage { get; }
}
