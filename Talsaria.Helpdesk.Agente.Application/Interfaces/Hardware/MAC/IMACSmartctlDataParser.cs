/*
 * Declares a MacOS-only read that returns MACSmartctlData entries for one device string.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    [SupportedOSPlatform("MacOS")]
    public interface IMACSmartctlDataParser
    {
        IEnumerable<MACSmartctlData> GetSMARTData(string device);
    }
}
