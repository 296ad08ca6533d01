/*
 * Declares one MacOS-only listing of MACBusController entries for USB buses.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACUSBDataTypeParser
    {
        IEnumerable<MACBusController> GetUSBBuses();
    }
}
