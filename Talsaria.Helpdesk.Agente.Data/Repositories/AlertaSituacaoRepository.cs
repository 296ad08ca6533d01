/*
 * Repository for AlertaSituacao rows that adds a lookup of the newest alert of a given type and
 * tag.
 */
using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Data.Repositories
{
    public class AlertaSituacaoRepository : Repository<AlertaSituacao>, IAlertaSituacaoRepository
    {
        public AlertaSituacaoRepository(TalsariaDbContext context) : base(context)
        { }

        public async Task<AlertaSituacao> GetLastAsync(TipoAlerta type, string? tag = null, bool trackChanges = false)
        {
            // Enums compare as ints; a null tag matches rows whose Tag is null, and the result is
            // null when no row matches.
            return await GetLastAsync(x => (int)x.AlertaTipoId == (int)type && x.Tag == tag, trackChanges);
        }
    }
}
