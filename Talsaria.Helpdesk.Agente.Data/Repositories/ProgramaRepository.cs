/*
 * Repository for Programa entities, with every operation inherited from the generic Repository
 * base.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class ProgramaRepository : Repository<Programa>, IProgramaRepository
{
    public ProgramaRepository(TalsariaDbContext context) : base(context)
    { }
}
