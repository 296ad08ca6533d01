/*
 * Repository for DispositivoMemoria entities with no members of its own; the generic Repository
 * base supplies all reads and writes.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class DispositivoMemoriaRepository : Repository<DispositivoMemoria>, IDispositivoMemoriaRepository
{
    public DispositivoMemoriaRepository(TalsariaDbContext context) : base(context)
    { }
}
