/*
 * Repository for Configuracao entities that inherits all data access from the generic Repository
 * base bound to TalsariaDbContext.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class ConfiguracaoRepository : Repository<Configuracao>, IConfiguracaoRepository
{
    public ConfiguracaoRepository(TalsariaDbContext context) : base(context)
    { }
}
