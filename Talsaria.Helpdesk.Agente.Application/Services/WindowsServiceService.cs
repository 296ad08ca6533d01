/*
 * Provides add, read and remove operations for WindowsService entities by inheriting
 * GenericAddReadRemoveService and handing it the injected IWindowsServiceRepository.
 */
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services;

public class WindowsServiceService : GenericAddReadRemoveService<WindowsService>, IWindowsServiceService
{
    public WindowsServiceService(IWindowsServiceRepository repository) : base(repository) { }
}
