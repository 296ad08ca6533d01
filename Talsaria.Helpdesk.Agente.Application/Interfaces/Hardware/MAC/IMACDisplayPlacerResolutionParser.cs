/*
 * Declares one synchronous listing of MACDisplayPlacerResolution entries.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    public interface IMACDisplayPlacerResolutionParser
    {
        IEnumerable<MACDisplayPlacerResolution> GetResolutions();
    }
}
