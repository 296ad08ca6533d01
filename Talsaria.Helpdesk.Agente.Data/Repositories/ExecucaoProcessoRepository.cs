/*
 * Repository for ExecucaoProcesso entities that adds no behavior beyond the generic Repository
 * base built on TalsariaDbContext.
 */
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Data.Repositories
{
    public class ExecucaoProcessoRepository : Repository<ExecucaoProcesso>, IExecucaoProcessoRepository
    {
        public ExecucaoProcessoRepository(TalsariaDbContext context) : base(context)
        { }
    }
}
