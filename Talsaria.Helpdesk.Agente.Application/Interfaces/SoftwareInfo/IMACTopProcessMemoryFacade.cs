/*
 * macOS-only facade that returns ProgramaConsumo entries for applications with high memory use,
 * limited by a process count, and for high CPU use.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACTopProcessMemoryFacade
    {
        IEnumerable<ProgramaConsumo> GetApplicationsWithHighMemory(int processCount);
        IEnumerable<ProgramaConsumo> GetApplicationsWithHighCpu();
    }
}
