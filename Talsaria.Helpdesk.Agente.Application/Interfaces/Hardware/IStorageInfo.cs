/*
 * Declares one async read that returns UnidadeArmazenamentoModel entries through a ValueTask.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware
{
    public interface IStorageInfo
    {
        ValueTask<IEnumerable<UnidadeArmazenamentoModel>> GetStorageUnitsAsync();
    }
}
