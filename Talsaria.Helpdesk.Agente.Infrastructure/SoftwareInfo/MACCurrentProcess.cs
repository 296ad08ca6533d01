using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.SoftwareInfo;

[SupportedOSPlatform("MacOS")]
public class MACCurrentProcess : BaseCurrentProcess
{
}
