/*
 * Repository for ParametroMonitoramento that changes one inherited query so that listing all rows
 * also loads their steps.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class ParametroMonitoramentoRepository : Repository<ParametroMonitoramento>, IParametroMonitoramentoRepository
{
    public ParametroMonitoramentoRepository(TalsariaDbContext context) : base(context)
    { }

    public override async Task<IEnumerable<ParametroMonitoramento>> GetAllAsync(bool trackChanges = false)
    {
        var enderecos = trackChanges ? DbSet : DbSet.AsNoTracking();
        // Include eager-loads the Passos collection in the same query, so callers get each
        // parameter with its steps filled in.
        return await enderecos.Include(t => t.Passos).ToListAsync();
    }
}
