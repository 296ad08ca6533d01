/*
 * Repository for EventLog entities whose operations all come from the generic Repository base over
 * TalsariaDbContext.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class EventLogRepository : Repository<EventLog>, IEventLogRepository
{
    public EventLogRepository(TalsariaDbContext context) : base(context)
    { }
}
