/*
 * macOS-only lookup of a process name by process id.
 */
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Memory
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACPsProcessNameParser
    {
        string GetProcessName(int pid);
    }
}
