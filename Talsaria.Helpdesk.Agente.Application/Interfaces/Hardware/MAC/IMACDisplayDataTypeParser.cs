/*
 * Declares one MacOS-only listing of MACDisplayDataType entries for displays.
 */
using System.Runtime.Versioning;
using System.Collections.Generic;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACDisplayDataTypeParser
    {
        IEnumerable<MACDisplayDataType> GetDisplays();

    }
}
