/*
 * Repository for Personalizacao entities, relying fully on the generic Repository base for data
 * access.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class PersonalizacaoRepository : Repository<Personalizacao>, IPersonalizacaoRepository
{
    public PersonalizacaoRepository(TalsariaDbContext context) : base(context)
    { }
}
