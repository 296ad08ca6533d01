/*
 * Repository for Log entities, with all operations inherited from the generic Repository base.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class LogRepository : Repository<Log>, ILogRepository
{
    public LogRepository(TalsariaDbContext context) : base(context)
    { }
}
