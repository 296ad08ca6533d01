/*
 * Declares a parse into FdiskInformation entries and an int partition count for one disk.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface IFdiskParser
    {
        IEnumerable<FdiskInformation> GetDiskInfo();
        int GetFdiskPartitionCount(string disk);
    }
}
