using System;

namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// One entry of system_profiler SPInstallHistoryDataType, e.g. "macOS 13.6.2" from "Software
/// Update".
/// </summary>
public class MACInstallHistoryDataType
{
    public MACInstallHistoryDataType(string name, string version, string source, DateTime installDate)
    {
        Name = name;
        Version = version;
        Source = source;
        InstallDate = installDate;
    }

    public string Name { get; }
    public string Version { get; }
    public string Source { get; }
    public DateTime InstallDate { get; }
}
