using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the Personalizacao configuration.
    /// </summary>
    public class PersonalizacaoService : SingleRowAddUpdateService<Personalizacao>, IPersonalizacaoService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public PersonalizacaoService(IPersonalizacaoRepository repository) : base(repository)
        {

        }

        /// <inheritdoc/>
        public async Task<int> UpdateHeaderAsync(string headerColor)
        => await ChangeConfiguration(("HeaderCor", headerColor));

        /// <inheritdoc/>
        public async Task<int> UpdateOfflineIconAsync(string offlineIcon)
        => await ChangeConfiguration(("LinkIconeOffline", offlineIcon));

        /// <inheritdoc/>
        public async Task<int> UpdateOnlineIconAsync(string onlineIcon)
        => await ChangeConfiguration(("LinkIconeOnline", onlineIcon));

        /// <inheritdoc/>
        public async Task<int> UpdateRealTimeAsync(string urlRealtime, bool ping, int pingTime, bool useWebSocket, string urlWebsocket)
        => await ChangeConfiguration(
            ("UrlTempoReal", urlRealtime),
            ("ExecutaPing", ping),
            ("TempoPing", pingTime),
            ("UtilizaWebSocket", useWebSocket),
            ("UrlWebSocket", urlWebsocket));

        /// <inheritdoc/>
        public async Task<int> UpdateViewQRCodeAsync(bool viewQRCode)
        => await ChangeConfiguration(("VisualizaQrCode", viewQRCode));
    }
}
