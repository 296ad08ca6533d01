/*
 * Repository for InformacoesDispositivo entities; it declares only a constructor, so every query
 * and change goes through the generic Repository base.
 */
namespace Talsaria.Helpdesk.Agente.Data.Repositories;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;
using Talsaria.Helpdesk.Agente.Data.Context;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

public class InformacoesDispositivoRepository : Repository<InformacoesDispositivo>, IInformacoesDispositivoRepository
{
    public InformacoesDispositivoRepository(TalsariaDbContext context) : base(context)
    { }

}
