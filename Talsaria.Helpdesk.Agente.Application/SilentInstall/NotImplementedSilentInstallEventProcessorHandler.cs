using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API.Factories;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.SilentInstall
{
    /// <summary>
    /// Platforms without a package manager for silent installs: every event is answered to the
    /// server as failed (exit code NOT_IMPLEMENTED_EXIT_CODE), so it is not left waiting for a result.
    /// The device API is taken for each answer, so it carries the token the agent holds by then.
    /// </summary>
    public class NotImplementedSilentInstallEventProcessorHandler : ISilentInstallEventProcessorHandler
    {
        public const int NOT_IMPLEMENTED_EXIT_CODE = -1;

        private readonly IDeviceAPIFactory _deviceAPIFactory;
        private readonly ILogger<NotImplementedSilentInstallEventProcessorHandler> _logger;

        public NotImplementedSilentInstallEventProcessorHandler(IDeviceAPIFactory deviceAPIFactory, ILogger<NotImplementedSilentInstallEventProcessorHandler> logger)
        {
            ArgumentNullException.ThrowIfNull(deviceAPIFactory);
            ArgumentNullException.ThrowIfNull(logger);

            _deviceAPIFactory = deviceAPIFactory;
            _logger = logger;
        }

        public async Task<bool> ProcessEventAsync(SilentInstallEvent silentInstallEvent)
        {
            var message = Resources.MSG_SILENT_INSTALLATION_NOT_IMPLEMENTED;
            _logger.LogWarning(message);

            if (silentInstallEvent.Type == SilentInstallEventType.UpdateWingetPackage)
                await _deviceAPIFactory.GetDeviceAPI().InformSilentUpgradeResultAsync(silentInstallEvent.WingetId, message, NOT_IMPLEMENTED_EXIT_CODE);
            else
                await _deviceAPIFactory.GetDeviceAPI().InformSilentInstallResultAsync(silentInstallEvent.WingetId, message, NOT_IMPLEMENTED_EXIT_CODE);

            return true;
        }
    }
}
