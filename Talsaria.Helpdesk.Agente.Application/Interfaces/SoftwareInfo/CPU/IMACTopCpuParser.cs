/*
 * macOS-only parser whose ParseData takes no input and yields a sequence of MACTopCpu records.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.CPU
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACTopCpuParser
    {
        IEnumerable<MACTopCpu> ParseData();
    }
}
