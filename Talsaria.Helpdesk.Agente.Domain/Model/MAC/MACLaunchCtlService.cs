namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// A launchd job of "launchctl list". Pid is null when the job is not running; ServiceType is its
/// LimitLoadToSessionType (e.g. "Aqua") and ServicePath its Program, both empty when absent.
/// </summary>
public class MACLaunchCtlService
{
    public MACLaunchCtlService(int? pid, int status, string label, string serviceType, string servicePath)
    {
        Pid = pid;
        Status = status;
        Label = label;
        ServiceType = serviceType;
        ServicePath = servicePath;
    }

    public int? Pid { get; }
    public int Status { get; }
    public string Label { get; }
    public string ServiceType { get; }
    public string ServicePath { get; }
}
