/*
 * Repository for Armazenamento entities that adds nothing to the generic Repository base, passing
 * the TalsariaDbContext straight to it.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class ArmazenamentoRepository : Repository<Armazenamento>, IArmazenamentoRepository
{
    public ArmazenamentoRepository(TalsariaDbContext context) : base(context)
    { }
}
