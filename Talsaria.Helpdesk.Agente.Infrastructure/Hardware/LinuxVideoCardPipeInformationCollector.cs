/*
 * Builds video card records on Linux from three sources: lshw display entries, glxinfo and xrandr
 * data requested as JSON over a named pipe, and modinfo driver details. GetVideoCardsAsync makes
 * two sequential pipe requests through GetDataFromPipe, which resets the pipe client's connection
 * timeout on each call depending on whether the machine is a server. Only when both requests
 * return data does it walk the lshw displays. Each display is paired with a glxinfo entry through
 * GetGlxInfo, and with the xrandr entry whose display name equals that glxinfo screen.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Talsaria.Helpdesk.Agente.Application.Config;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Pipes;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using System.Text.Json;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware
{
    [SupportedOSPlatform("Linux")]
    public class LinuxVideoCardPipeInformationCollector : IVideoCardInformationCollector
    {
        /// <summary>
        /// Pipe name and the two request messages sent over it; the reply to each message is
        /// deserialized from JSON into a sequence of GlxInfo or XRandrDisplayInfo respectively.
        /// </summary>
        private const string TALSARIA_PIPE_NAME = "TALSARIA_DISPLAY_PIPE";
        private const string TALSARIA_GLXINFO_MESSAGE = "glxinfo";
        private const string TALSARIA_XRANDR_MESSAGE = "xrandr";
        /// <summary>
        /// Response wait passed to WritePipeAndGetResponseAsync for every request, separate from
        /// the connection timeout chosen per call from configuration.
        /// </summary>
        private const int REQUEST_VIDEOCARD_TIMEOUT = 30000;
        private const int PIPE_BUFFER_SIZE = 10240;

        private readonly IPipeClient _pipeClient;
        private readonly ILshwDisplayParser _lshwDisplayParser;
        private readonly IModInfoParser _modInfoParser;
        private readonly ILogger<LinuxVideoCardPipeInformationCollector> _logger;
        private readonly ISystemInfo _systemInfo;
        private readonly PipeClientConfiguration _pipeClientConfiguration;

        public LinuxVideoCardPipeInformationCollector(IPipeClient pipeClient, ILshwDisplayParser lshwDisplayParser,
            IModInfoParser modInfoParser, ISystemInfo systemInfo, IOptions<PipeClientConfiguration> pipeClientConfiguration, 
            ILogger<LinuxVideoCardPipeInformationCollector> logger)
        {
            ArgumentNullException.ThrowIfNull(pipeClient);
            ArgumentNullException.ThrowIfNull(lshwDisplayParser);
            ArgumentNullException.ThrowIfNull(modInfoParser);
            ArgumentNullException.ThrowIfNull(systemInfo);
            ArgumentNullException.ThrowIfNull(pipeClientConfiguration);
            ArgumentNullException.ThrowIfNull(logger);

            _lshwDisplayParser = lshwDisplayParser; 
            _modInfoParser = modInfoParser;
            _systemInfo = systemInfo;
            _pipeClientConfiguration = pipeClientConfiguration.Value;
            _logger = logger;
            _pipeClient = pipeClient;
            // The injected client is configured here, and GetDataFromPipe later overwrites its
            // ConnectionTimeout, so this instance carries per-call state.
            _pipeClient.BufferSize = PIPE_BUFFER_SIZE;
        }

        /// <summary>
        /// Does not throw: any failure in the server check, the pipe exchange or deserialization is
        /// logged with the message name and yields default(T), which is null for the sequence types
        /// used here.
        /// </summary>
        private async ValueTask<T?> GetDataFromPipe<T>(string message)
        {
            var response = default(T);
            try
            {
                var isServer = await _systemInfo.IsServerAsync();
                // Server and client machines get different connection timeouts from
                // PipeClientConfiguration.
                _pipeClient.ConnectionTimeout = isServer ? _pipeClientConfiguration.ServerTimeout : _pipeClientConfiguration.ClientTimeout;

                _logger.LogInformation(Resources.MSG_REQUESTING_ON_PIPE, message, TALSARIA_PIPE_NAME, _pipeClient.ConnectionTimeout);
                var responseJson = await _pipeClient.WritePipeAndGetResponseAsync(TALSARIA_PIPE_NAME, message, REQUEST_VIDEOCARD_TIMEOUT);
                _logger.LogInformation(Resources.MSG_VIDEO_CARD_PIPE_RESPONSE, responseJson);
                // A JSON literal null also deserializes to null, which callers treat the same as a
                // failed request.
                response = JsonSerializer.Deserialize<T>(responseJson);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, Resources.MSG_FAILED_GET_VIDEO_CARD_INFO_ON_PIPE, message);
            }
            return response;
        }

        public async ValueTask<IEnumerable<VideoCardInformation>> GetVideoCardsAsync()
        {
            var result = new List<VideoCardInformation>();
            var glxInfos = await GetDataFromPipe<IEnumerable<GlxInfo>>(TALSARIA_GLXINFO_MESSAGE);
            var xrandrDispayInfos = await GetDataFromPipe<IEnumerable<XRandrDisplayInfo>>(TALSARIA_XRANDR_MESSAGE);
            // If either pipe request failed, the result stays empty, so no records built from lshw
            // data alone are produced.
            if (glxInfos != null && xrandrDispayInfos != null)
            {
                var lshwDisplays = _lshwDisplayParser.ParseLshwDisplay();
                foreach (var lshwDisplay in lshwDisplays)
                {
                    var glxInfo = GetGlxInfo(glxInfos, lshwDisplay);
                    // A display with no usable glxinfo entry is logged with its vendor and device
                    // IDs and the glxinfo count, then skipped.
                    if (glxInfo != null)
                    {
                        // With no matching xrandr display, xRandrItem stays null, so refresh rates
                        // and resolution are passed as null instead of failing.
                        var xRandrItem = xrandrDispayInfos.FirstOrDefault(x => x.DisplayName == glxInfo.Screen);
                        // Driver version and date come from modinfo for the driver that lshw
                        // reports.
                        var modInfo = _modInfoParser.GetModInfo(lshwDisplay.Driver);
                        var videoCardInformation = new VideoCardInformation(
                            lshwDisplay.Product,
                            null,
                            null,
                            glxInfo.VideoMemory.GlxMBToByte(),
                            null,
                            lshwDisplay.Driver,
                            modInfo.Version,
                            modInfo.Date.ToVideoDateFormat(),
                            VideoArchitecture.Other,
                            (uint?)xRandrItem?.GetMaxRefreshRate(),
                            (uint?)xRandrItem?.GetMinRefreshRate(),
                            (uint?)xRandrItem?.GetCurrentRefreshRate(),
                            lshwDisplay.BitsPerPixel,
                            null,
                            lshwDisplay.Vendor,
                            xRandrItem?.CurrentResolution);
                        result.Add(videoCardInformation);
                    }
                    else
                        _logger.LogError(Resources.MSG_GLXINFO_NO_VIDEOCARDS, lshwDisplay.VendorId, lshwDisplay.DeviceId, glxInfos.Count());
                }
            }
            return result;
        }

        /// <summary>
        /// Matches on vendor and device ID. If nothing matches and glxinfo reported exactly one
        /// entry, that entry is used anyway, so a single-GPU machine still pairs when the IDs
        /// differ. With two entries and no ID match, the result is null.
        /// </summary>
        private GlxInfo? GetGlxInfo(IEnumerable<GlxInfo> glxInfos, LshwDisplay lshwDisplay)
        {
            var item = glxInfos.FirstOrDefault(x => x.VendorId == lshwDisplay.VendorId && x.DeviceId == lshwDisplay.DeviceId);
            item ??= glxInfos.Count() == 1 ? glxInfos.ElementAt(0) : null;
            return item;
        }
    }
}
