/*
 * Repository for ConexaoRede entities, relying entirely on the generic Repository base constructed
 * from the TalsariaDbContext.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class ConexaoRedeRepository : Repository<ConexaoRede>, IConexaoRedeRepository
{
    public ConexaoRedeRepository(TalsariaDbContext context) : base(context)
    { }
}
