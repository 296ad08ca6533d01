/*
 * Repository for PerifericoDispositivo entities that passes TalsariaDbContext to the generic
 * Repository base and adds no members of its own.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class PerifericoDispositivoRepository : Repository<PerifericoDispositivo>, IPerifericoDispositivoRepository
{
    public PerifericoDispositivoRepository(TalsariaDbContext context) : base(context)
    { }
}
