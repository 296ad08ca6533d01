/*
 * Fetches this device's registration from the API and applies it locally. It first sets the
 * removable-media lock. It then syncs the client name, language, device ID, identifier and device
 * role into the stored configuration. Only the media-lock step catches its own errors. Exceptions
 * from the API call or the other service writes propagate to the caller of
 * UpdateRegistrationAsync.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.UserInfo;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareInfo.UserInfo
{
    public class UpdateUserInfo : IUpdateUserInfo
    {
        private readonly IDeviceAPI _deviceAPI;
        private readonly IConfiguracaoService _configuracaoService;
        private readonly ILogger<UpdateUserInfo> _logger;
        private readonly IDispositivoService _dispositivoService;
        private readonly IInterfaceBlockerAdapter _interfaceBlockerAdapter;

        public UpdateUserInfo(
            IDeviceAPI deviceAPI,
            IConfiguracaoService configuracaoService,
            IDispositivoService dispositivoService,
            IInterfaceBlockerAdapter interfaceBlockerAdapter,
            ILogger<UpdateUserInfo> logger)
        {

            ArgumentNullException.ThrowIfNull(deviceAPI);
            ArgumentNullException.ThrowIfNull(configuracaoService);
            ArgumentNullException.ThrowIfNull(dispositivoService);
            ArgumentNullException.ThrowIfNull(logger);
            ArgumentNullException.ThrowIfNull(interfaceBlockerAdapter);

            _deviceAPI = deviceAPI;
            _configuracaoService = configuracaoService;
            _dispositivoService = dispositivoService;

            _interfaceBlockerAdapter = interfaceBlockerAdapter;
            _logger = logger;
        }

        public async Task UpdateRegistrationAsync()
        {

            var response = await _deviceAPI.GetDeviceInfoAsync();

            // A null response or a null retorno leaves everything unchanged, the media lock
            // included.
            if (response?.retorno == null) return;

            // The lock is applied before the configuration is read, so it takes effect even if a
            // later step throws.
            UpdateMediaLock(response.retorno.tipo_bloqueio);

            var currentConfig = await _configuracaoService.GetAsync();

            // A blank or whitespace-only client name is ignored, and the stored name is kept.
            if (!string.IsNullOrWhiteSpace(response.retorno.cliente_nome_fantasia))
            {
                // With a null configuration the ?. yields null, which differs from any non-blank
                // name, so the update runs.
                if (currentConfig?.NomeCliente != response.retorno.cliente_nome_fantasia)
                    await _configuracaoService.UpdateClientNameAsync(response.retorno.cliente_nome_fantasia);
            }

            // Unlike the client name, the language has no blank check. Any difference, including a
            // null from the API, is written.
            if (currentConfig?.Idioma != response.retorno.idioma)
                await _configuracaoService.UpdateLanguageAsync(response.retorno.idioma);

            // The device ID and identifier are written on every call without comparison.
            await _configuracaoService.UpdateDeviceIdAsync(response.retorno.dispositivo_id);

            await _configuracaoService.UpdateIdentifierAsync(response.retorno.identificador);

            // is_servidor true maps to Servidor, and anything else to Workstation.
            await UpdateDeviceRole(response.retorno.is_servidor ? PapelDispositivo.Servidor : PapelDispositivo.Workstation);
        }

        #region private methods
        private async Task UpdateDeviceRole(PapelDispositivo papel)
        {
            var dispositivo = await _dispositivoService.GetAsync();

            // If no device record exists, the role is not stored. An existing record is rewritten
            // only when its role actually changes.
            if (dispositivo != null && dispositivo.Papel != papel)
            {
                dispositivo.Papel = papel;
                await _dispositivoService.AddOrUpdateAsync(dispositivo);
            }
        }

        private void UpdateMediaLock(TipoBloqueioMidiaRemovivel lockType)
        {
            try
            {
                // The message table covers exactly three lock types. Any other value makes the
                // indexer below throw KeyNotFoundException, which is caught here. That happens
                // after the permissions were already changed, so the drive and USB states are not
                // updated.
                Dictionary<TipoBloqueioMidiaRemovivel, string> mensagens = new()
                {
                    { TipoBloqueioMidiaRemovivel.Liberado, Resources.MSG_NO_MEDIA_BLOCKING },
                    { TipoBloqueioMidiaRemovivel.BloqueioSomenteLeitura, Resources.MSG_MEDIA_CHANGED_READONLY },
                    { TipoBloqueioMidiaRemovivel.BloqueioTotal, Resources.MSG_MEDIA_BLOCKED_COMPLETELY },
                };

                // Permissions are changed first, then the message is logged, then the drive and
                // USB states are recorded in the configuration.
                _interfaceBlockerAdapter.ChangeInterfacePermissions(lockType);

                _logger.LogInformation(mensagens[lockType]);

                _configuracaoService.UpdateDriveStateAsync(lockType);
                _configuracaoService.UpdateUSBStateAsync(lockType);
            }
            catch (Exception ex)
            {
                // Errors are only logged, not saved to the database, and not rethrown, so
                // registration continues with the configuration steps.
                _logger.LogError(ex, Resources.MSG_FAILED_UPDATE_MEDIA_LOCK);
            }
        }
        #endregion
    }
}
