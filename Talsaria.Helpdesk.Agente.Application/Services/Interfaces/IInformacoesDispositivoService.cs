using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the InformacoesDispositivo entity.
    /// </summary>
    public interface IInformacoesDispositivoService : IGetAddOrUpdateService<InformacoesDispositivo>
    {
    }
}
