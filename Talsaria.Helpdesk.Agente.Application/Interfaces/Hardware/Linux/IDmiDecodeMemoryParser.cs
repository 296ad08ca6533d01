/*
 * Declares an int count of total memory slots and a listing of DmiDecodeMemory entries.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux
{
    public interface IDmiDecodeMemoryParser
    {
        int GetTotalMemorySlots();
        IEnumerable<DmiDecodeMemory> GetMemorySlots();
    }
}
