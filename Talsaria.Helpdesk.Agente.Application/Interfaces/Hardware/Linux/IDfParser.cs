/*
 * Declares one synchronous parse that returns DfInformation entries for disks.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface IDfParser
    {
        IEnumerable<DfInformation> GetDiskInfo();
    }
}
