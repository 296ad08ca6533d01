using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo;

[SupportedOSPlatform("Linux")]
public class LinuxCurrentProcess : BaseCurrentProcess
{
}
