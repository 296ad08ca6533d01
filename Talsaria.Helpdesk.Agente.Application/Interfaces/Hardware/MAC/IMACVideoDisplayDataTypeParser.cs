/*
 * Declares a macOS-only contract that returns a sequence of MACVideoDisplayDataType records
 * through GetVideoCards.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACVideoDisplayDataTypeParser
    {
        IEnumerable<MACVideoDisplayDataType> GetVideoCards();
    }
}
