using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the agent configuration, a single row changed field by field. Each update returns the number of rows written.
    /// </summary>
    public interface IConfiguracaoService : IGetAddOrUpdateService<Configuracao>
    {
        Task<int> UpdateTokenAsync(string token);
        Task<int> UpdateIdentifierAsync(string identifier);
        Task<int> UpdateClientNameAsync(string clientName);
        Task<int> UpdateLanguageAsync(int language);
        Task<int> UpdateDeviceIdAsync(int deviceId);
        Task<int> UpdateUSBStateAsync(TipoBloqueioMidiaRemovivel state);
        Task<int> UpdateDriveStateAsync(TipoBloqueioMidiaRemovivel state);

        /// <summary>
        /// The USB and drive states found before the installation.
        /// </summary>
        Task<int> UpdateLastUSBStateAsync(TipoBloqueioMidiaRemovivel state);
        Task<int> UpdateLastDriveStateAsync(TipoBloqueioMidiaRemovivel state);

        Task<int> UpdateVncStatusAsync(bool installed);
        Task<int> UpdateGetscreenStatusAsync(bool installed);
        Task<int> UpdateLastEventVerificationAsync(DateTime date);
        Task<int> UpdateBrowserAsync(string browser);
    }
}
