using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the InformationsDevice configuration.
    /// </summary>
    public class InformacoesDispositivoService : GetAddOrUpdateService<InformacoesDispositivo>, IInformacoesDispositivoService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository</param>
        public InformacoesDispositivoService(IInformacoesDispositivoRepository repository) : base(repository)
        {
        }
    }
}
