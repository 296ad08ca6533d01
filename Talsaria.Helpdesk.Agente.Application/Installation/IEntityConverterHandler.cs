/*
 * Declares one async conversion step that works through an ITalsariaLegacyService supplied by the
 * caller.
 */
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces.Legacy;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.Installation
{
    public interface IEntityConverterHandler
    {
        Task ConvertData(ITalsariaLegacyService service);
    }
}
