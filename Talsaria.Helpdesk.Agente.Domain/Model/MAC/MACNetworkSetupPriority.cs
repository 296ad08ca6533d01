namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// One network service of "networksetup -listnetworkserviceorder"; Priority starts at 1 and
/// Device is the interface name, e.g. "en0".
/// </summary>
public class MACNetworkSetupPriority
{
    public MACNetworkSetupPriority(int priority, string serviceName, bool isEnabled, string hardwarePort, string device)
    {
        Priority = priority;
        ServiceName = serviceName;
        IsEnabled = isEnabled;
        HardwarePort = hardwarePort;
        Device = device;
    }

    public int Priority { get; }
    public string ServiceName { get; }
    public bool IsEnabled { get; }
    public string HardwarePort { get; }
    public string Device { get; }
}
