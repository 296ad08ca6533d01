/*
 * Repository for PassoMonitoramento entities, declaring only a constructor and leaving all reads
 * and writes to the generic Repository base.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class PassoMonitoramentoRepository : Repository<PassoMonitoramento>, IPassoMonitoramentoRepository
{
    public PassoMonitoramentoRepository(TalsariaDbContext context) : base(context)
    { }

}
