/*
 * Repository for AcessoRemoto entities exposed through ISessaoRemotaRepository, with all
 * operations inherited from the generic Repository base.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class SessaoRemotaRepository : Repository<AcessoRemoto>, ISessaoRemotaRepository
{
    public SessaoRemotaRepository(TalsariaDbContext context) : base(context)
    { }
}
