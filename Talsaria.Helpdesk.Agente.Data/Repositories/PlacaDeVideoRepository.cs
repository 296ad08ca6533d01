/*
 * Repository for PlacaDeVideo entities that adds nothing beyond the generic Repository base over
 * TalsariaDbContext.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Microsoft.EntityFrameworkCore;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class PlacaDeVideoRepository : Repository<PlacaDeVideo>, IPlacaDeVideoRepository
{
    public PlacaDeVideoRepository(TalsariaDbContext context) : base(context)
    { }
}
