/*
 * Declares one parse that returns Drive entries describing disks.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface ILshwDiskParser
    {
        IEnumerable<Drive> GetDiskInfo();
    }
}
