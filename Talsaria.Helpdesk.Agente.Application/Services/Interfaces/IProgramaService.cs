using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the Programa entity.
    /// </summary>
    public interface IProgramaService : IGenericAddReadRemoveService<Programa>
    {
        /// <summary>
        /// Copies IdWinget and VersaoDisponivel onto the stored program of the same name.
        /// </summary>
        Task<int> UpdateAvailableVersionAsync(Programa program);

        /// <summary>
        /// Copies ChaveParcial onto the stored program of the same name.
        /// </summary>
        Task<int> UpdatePartialKeyAsync(Programa program);

        /// <summary>
        /// Copies Versao onto the stored program of the same name.
        /// </summary>
        Task<int> UpdateVersionAsync(Programa program);
    }
}
