/*
 * Syncs the agent's local personalization with the server copy. It updates the header colour, the
 * online and offline icons, the QR-code flag and the real-time settings, in that order. The stored
 * personalization is read once and used as the baseline for every comparison. Icon files live in
 * the process root directory and are downloaded or deleted to match the link. The header write and
 * the fetches fall under the outer catch. The QR-code, real-time and icon writes each catch their
 * own errors, so a failure in one is logged and the next step still runs.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API;
using Talsaria.Helpdesk.Agente.Application.DTOs;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Images;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.UserInfo;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.IO;
using System.IO.Abstractions;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareInfo.UserInfo
{
    public class UpdatePersonalizationInfo : IUpdatePersonalizationInfo
    {
        private readonly IPersonalizationAPI _personalizationAPI;
        private readonly IPersonalizacaoService _personalizationService;
        private readonly ILogger<UpdatePersonalizationInfo> _logger;
        private readonly ICurrentProcess _currentProcess;
        private readonly IFileSystem _fileSystem;
        private readonly IIconConverter _iconConverter;

        public UpdatePersonalizationInfo(
            IPersonalizationAPI personalizationAPI,
            IPersonalizacaoService personalizacaoService,
            IFileSystem fileSystem,
            ICurrentProcess currentProcess,
            IIconConverter iconConverter,
            ILogger<UpdatePersonalizationInfo> logger)
        {
            ArgumentNullException.ThrowIfNull(personalizationAPI);
            ArgumentNullException.ThrowIfNull(personalizacaoService);
            ArgumentNullException.ThrowIfNull(currentProcess);
            ArgumentNullException.ThrowIfNull(iconConverter);
            ArgumentNullException.ThrowIfNull(logger);
            ArgumentNullException.ThrowIfNull(fileSystem);

            _personalizationAPI = personalizationAPI;
            _personalizationService = personalizacaoService;
            _currentProcess = currentProcess;
            _logger = logger;
            _iconConverter = iconConverter;
            _fileSystem = fileSystem;

        }
        /// <inheritdoc/>
        public async Task UpdatePersonalizationAsync()
        {
            try
            {
                var response = await _personalizationAPI.GetPersonalizationAsync();

                // A null response means nothing is changed, including the header colour.
                if (response == null) return;

                // A missing personalization block is replaced by an empty DTO. The later steps
                // then compare against its defaults instead of dereferencing null.
                response.personalizacaoAgente ??= new PersonalizacaoModelDTO();

                // Read before any write, so each comparison below uses the state as it was when
                // this call started.
                var personalization = await _personalizationService.GetAsync();

                // The header colour is written every time without comparison. If this write fails,
                // the outer catch skips all remaining steps.
                await _personalizationService.UpdateHeaderAsync(response.personalizacaoAgente.header_cor);

                await UpdateOnlineIcon(personalization, response.personalizacaoAgente.link_icone_online);

                await UpdateOfflineIcon(personalization, response.personalizacaoAgente.link_icone_offline);

                await UpdateQRCode(personalization, response.personalizacaoAgente.visualiza_qrcode);

                await UpdateRealTime(
                    personalization,
                    response.personalizacaoAgente.executa_ping,
                    response.personalizacaoAgente.url_temporeal,
                    response.personalizacaoAgente.utiliza_websocket,
                    response.personalizacaoAgente.tempo_ping,
                    response.personalizacaoAgente.url_websocket);
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_UPDATEPERSONALIZATIONSETTINGS_FAILURE);
            }
        }

        #region Private Methods

        /// <summary>
        /// The func is invoked only after the file work here succeeds, so the stored link changes
        /// only when the icon file is in place; its error is seen at the await.
        /// </summary>
        private async Task UpdateIcon(string iconName, string iconLink, Func<Task<int>> func, string errorMessage)
        {
            try
            {
                // The icon always lives at a fixed file name in the process root directory, so the
                // same path is overwritten or deleted on each change.
                var iconPath = Path.Combine(_currentProcess.RootDirectory, iconName);

                // A null or empty link means the icon was removed. The local file is deleted if
                // present, and the empty link is still stored through func.
                if (string.IsNullOrEmpty(iconLink))
                {
                    if (_fileSystem.File.Exists(iconPath))
                        _fileSystem.File.Delete(iconPath);
                }
                else
                {
                    // The downloaded bytes go to the icon converter, which writes them to
                    // iconPath. If the download or save throws, func is skipped and the old link
                    // stays stored.
                    byte[] binario = await _personalizationAPI.GetBinaryAsync(iconLink);
                    _iconConverter.SaveIcon(binario, iconPath);
                }

                await func();
            }
            catch (Exception ex)
            {
                // Logged with the icon-specific message and not rethrown, so
                // UpdatePersonalizationAsync goes on to the next step.
                await _logger.LogErrorAndSaveToDB(ex, errorMessage);
            }
        }

        private async Task UpdateOnlineIcon(Domain.Entities.Personalizacao personalization, string link)
        {
            // This runs only when the stored link differs by ordinal string comparison. Null and
            // empty count as different, so a change from null to "" still runs the delete branch
            // and stores "".
            if (personalization.LinkIconeOnline != link)
                await UpdateIcon("icone_online.ico", link, () => _personalizationService.UpdateOnlineIconAsync(link), Resources.MSG_UPDATEONLINEICON_FAILURE);
        }

        private async Task UpdateOfflineIcon(Domain.Entities.Personalizacao personalization, string link)
        {
            if (personalization.LinkIconeOffline != link)
                await UpdateIcon("icone_offline.ico", link, () => _personalizationService.UpdateOfflineIconAsync(link), Resources.MSG_UPDATEOFFLINEICON_FAILURE);
        }

        private async Task UpdateQRCode(Domain.Entities.Personalizacao personalization, bool viewQRCode)
        {
            try
            {
                // An unchanged flag skips the write entirely.
                if (personalization.VisualizaQrCode == viewQRCode)
                    return;

                await _personalizationService.UpdateViewQRCodeAsync(viewQRCode);
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_QRCODEUPDATE_FAILURE);
            }
        }

        private async Task UpdateRealTime(
            Domain.Entities.Personalizacao personalization,
            bool executePing,
            string url,
            bool useWebsocket,
            int pingTime,
            string url_websocket)
        {
            try
            {
                // All five values must match to skip. If any one differs, all five are written
                // together in a single call.
                if (personalization.ExecutaPing == executePing &&
                    personalization.UrlTempoReal == url &&
                    personalization.UtilizaWebSocket == useWebsocket &&
                    personalization.TempoPing == pingTime &&
                    personalization.UrlWebSocket == url_websocket)
                    return;

                // The argument order here (url, executePing, pingTime, useWebsocket,
                // url_websocket) differs from this method's parameter order, so keep it aligned
                // with the service signature when editing.
                await _personalizationService.UpdateRealTimeAsync(url, executePing, pingTime, useWebsocket, url_websocket);
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_REALTIMEUPDATE_FAILURE);
            }
        }
        #endregion
    }
}
