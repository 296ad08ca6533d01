/*
 * Repository for ConfiguracaoMonitoramento entities; every query, insert, update and removal comes
 * from the generic Repository base over TalsariaDbContext.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class ConfiguracaoMonitoramentoRepository : Repository<ConfiguracaoMonitoramento>, IConfiguracaoMonitoramentoRepository
{
    public ConfiguracaoMonitoramentoRepository(TalsariaDbContext context) : base(context)
    { }

}
