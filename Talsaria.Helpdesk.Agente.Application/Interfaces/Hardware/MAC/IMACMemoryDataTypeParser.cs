/*
 * Declares an async parse of MACMemoryDataType entries and a synchronous int count of total memory
 * slots.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    public interface IMACMemoryDataTypeParser
    {
        ValueTask<IEnumerable<MACMemoryDataType>> ParseMemoryDataType();
        int GetTotalMemorySlots();
    }
}
