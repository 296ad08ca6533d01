/*
 * macOS-only parser that returns MACTopMemory records, with processCount passed in to the parse.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Memory
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACTopMemoryParser
    {
        IEnumerable<MACTopMemory> ParseData(int processCount);
    }
}
