using System;

namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// A process start seen on macOS; it carries no description or version and is mapped to
/// ProcessStart with those left empty.
/// </summary>
public class MACProcessStart
{
    public MACProcessStart(string processName, string processPath, DateTime startedTime)
    {
        ProcessName = processName;
        ProcessPath = processPath;
        StartedTime = startedTime;
    }

    public string ProcessName { get; }
    public string ProcessPath { get; }
    public DateTime StartedTime { get; }
}
