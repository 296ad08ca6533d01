/*
 * Declares one MacOS-only listing of MACPrinterDataType entries.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACPrinterDataTypeParser
    {
        IEnumerable<MACPrinterDataType> GetPrinters();
    }
}
