using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Domain.Repository;
/// <summary>
/// Repository of device information with only the generic operations.
/// </summary>
public interface IInformacoesDispositivoRepository : IRepository<InformacoesDispositivo>
{
}
