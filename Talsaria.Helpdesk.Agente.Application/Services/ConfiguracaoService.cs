using System;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Repository;

namespace Talsaria.Helpdesk.Agente.Application.Services
{
    /// <summary>
    /// Service for the agent configuration.
    /// </summary>
    public class ConfiguracaoService : SingleRowAddUpdateService<Configuracao>, IConfiguracaoService
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="repository">Repository.</param>
        public ConfiguracaoService(IConfiguracaoRepository repository) : base(repository)
        {
        }

        /// <inheritdoc/>
        public async Task<int> UpdateTokenAsync(string token)
        => await ChangeConfiguration(("Token", token));

        /// <inheritdoc/>
        public async Task<int> UpdateIdentifierAsync(string identifier)
        => await ChangeConfiguration(("Identificador", identifier));

        /// <inheritdoc/>
        public async Task<int> UpdateClientNameAsync(string clientName)
        => await ChangeConfiguration(("NomeCliente", clientName));

        /// <inheritdoc/>
        public async Task<int> UpdateLanguageAsync(int language)
        => await ChangeConfiguration(("Idioma", language));

        /// <inheritdoc/>
        public async Task<int> UpdateDeviceIdAsync(int deviceId)
        => await ChangeConfiguration(("DispositivoId", deviceId));

        /// <inheritdoc/>
        public async Task<int> UpdateUSBStateAsync(TipoBloqueioMidiaRemovivel state)
        => await ChangeConfiguration(("EstadoBloqueioUsb", state));

        /// <inheritdoc/>
        public async Task<int> UpdateDriveStateAsync(TipoBloqueioMidiaRemovivel state)
        => await ChangeConfiguration(("EstadoBloqueioDrive", state));

        /// <inheritdoc/>
        public async Task<int> UpdateLastUSBStateAsync(TipoBloqueioMidiaRemovivel state)
        => await ChangeConfiguration(("EstadoBloqueioUsbAntesInstalacao", state));

        /// <inheritdoc/>
        public async Task<int> UpdateLastDriveStateAsync(TipoBloqueioMidiaRemovivel state)
        => await ChangeConfiguration(("EstadoBloqueioDriveAntesInstalacao", state));

        /// <inheritdoc/>
        public async Task<int> UpdateVncStatusAsync(bool installed)
        => await ChangeConfiguration(("VNCInstalado", installed));

        /// <inheritdoc/>
        public async Task<int> UpdateGetscreenStatusAsync(bool installed)
        => await ChangeConfiguration(("GetScreenInstalado", installed));

        /// <inheritdoc/>
        public async Task<int> UpdateLastEventVerificationAsync(DateTime date)
        => await ChangeConfiguration(("UltimaVerificaoEventos", date));

        /// <inheritdoc/>
        public async Task<int> UpdateBrowserAsync(string browser)
        => await ChangeConfiguration(("Browser", browser));
    }
}
