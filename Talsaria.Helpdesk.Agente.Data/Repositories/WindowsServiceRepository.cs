/*
 * Gives Windows service records the generic repository's data access over the application data
 * context, adding no members of its own.
 */
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Data.Repositories;
public class WindowsServiceRepository : Repository<WindowsService>, IWindowsServiceRepository
{
    public WindowsServiceRepository(TalsariaDbContext context) : base(context)
    {
    }
}
