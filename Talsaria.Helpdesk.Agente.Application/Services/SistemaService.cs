/*
 * Exposes Sistema entities through the get and add-or-update operations inherited from
 * GetAddOrUpdateService, backed by the injected ISistemaRepository.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;

namespace Talsaria.Helpdesk.Agente.Application.Services;

public class SistemaService : GetAddOrUpdateService<Sistema>, ISistemaService
{
    public SistemaService(ISistemaRepository repository) : base(repository) { }
}
