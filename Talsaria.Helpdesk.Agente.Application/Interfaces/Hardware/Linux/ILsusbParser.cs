/*
 * Declares one synchronous listing of LsusbInformation entries for USB devices.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface ILsusbParser
    {
        IEnumerable<LsusbInformation> ListUSBDevices();
    }
}
