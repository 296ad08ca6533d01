/*
 * Declares one synchronous read that returns XRandrDisplayInfo entries.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface IXRandrParser
    {
        IEnumerable<XRandrDisplayInfo> GetDisplaysInfo();
    }
}
