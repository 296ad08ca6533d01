using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Domain.Entities;

namespace Talsaria.Helpdesk.Agente.Application.Services.Interfaces
{
    /// <summary>
    /// Service for the Personalizacao configuration, a single row.
    /// </summary>
    public interface IPersonalizacaoService : IGetAddOrUpdateService<Personalizacao>
    {
        Task<int> UpdateHeaderAsync(string headerColor);
        Task<int> UpdateOfflineIconAsync(string offlineIcon);
        Task<int> UpdateOnlineIconAsync(string onlineIcon);
        Task<int> UpdateRealTimeAsync(string urlRealtime, bool ping, int pingTime, bool useWebSocket, string urlWebsocket);
        Task<int> UpdateViewQRCodeAsync(bool viewQRCode);
    }
}
