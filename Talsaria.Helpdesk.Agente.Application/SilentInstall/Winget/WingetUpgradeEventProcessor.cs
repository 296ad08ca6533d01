using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.API.Factories;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Winget;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.SilentInstall.Winget
{
    /// <summary>
    /// Upgrades the package with winget and reports winget's exit code and output to the server.
    /// </summary>
    public class WingetUpgradeEventProcessor : ISilentInstallEventProcessor
    {
        private readonly IWingetOperations _wingetOperations;
        private readonly IDeviceAPIFactory _deviceAPIFactory;
        private readonly ILogger<WingetUpgradeEventProcessor> _logger;

        public WingetUpgradeEventProcessor(IWingetOperations wingetOperations, IDeviceAPIFactory deviceAPIFactory, ILogger<WingetUpgradeEventProcessor> logger)
        {
            ArgumentNullException.ThrowIfNull(wingetOperations);
            ArgumentNullException.ThrowIfNull(deviceAPIFactory);
            ArgumentNullException.ThrowIfNull(logger);

            _wingetOperations = wingetOperations;
            _deviceAPIFactory = deviceAPIFactory;
            _logger = logger;
        }

        public async Task ProcessAsync(SilentInstallEvent silentInstallEvent)
        {
            _logger.LogInformation(Resources.MSG_PROCESS_UPGRADE_PACKAGE, silentInstallEvent.WingetId);

            var (exitCode, output) = await _wingetOperations.UpgradeSoftwareByIdAsync(silentInstallEvent.WingetId);
            _logger.LogInformation(Resources.MSG_SILENT_UPGRADE_RESULT, silentInstallEvent.WingetId, exitCode);

            await _deviceAPIFactory.GetDeviceAPI().InformSilentUpgradeResultAsync(silentInstallEvent.WingetId, output, exitCode);
        }
    }
}
