using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo;

/// <summary>
/// Reads the processes of /proc through the process list; run as root to see every user's.
/// </summary>
[SupportedOSPlatform("Linux")]
public class LinuxProcessExecutionMonitor : BaseProcessExecutionMonitor
{
}
