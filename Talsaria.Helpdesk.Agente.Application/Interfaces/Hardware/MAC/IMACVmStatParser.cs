/*
 * Contract that asynchronously produces a single MACVmStat snapshot, through a ValueTask, from
 * GetMemory.
 */
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC
{
    public interface IMACVmStatParser
    {
        ValueTask<MACVmStat> GetMemory();
    }
}
