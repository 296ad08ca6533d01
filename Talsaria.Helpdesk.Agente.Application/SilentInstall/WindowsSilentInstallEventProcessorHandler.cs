using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.SilentInstall
{
    /// <summary>
    /// Windows: each event type has its processor (added with Add). While Windows Installer is
    /// running another installation, which it marks with its InProgress key, the event is left for
    /// later.
    /// </summary>
    [SupportedOSPlatform("Windows")]
    public class WindowsSilentInstallEventProcessorHandler : ISilentInstallEventProcessorHandler
    {
        private const string INSTALLER_IN_PROGRESS_KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\InProgress";

        private readonly Dictionary<SilentInstallEventType, ISilentInstallEventProcessor> _processors = new();
        private readonly IWindowsRegistry _windowsRegistry;
        private readonly ILogger<WindowsSilentInstallEventProcessorHandler> _logger;

        public WindowsSilentInstallEventProcessorHandler(IWindowsRegistry windowsRegistry, ILogger<WindowsSilentInstallEventProcessorHandler> logger)
        {
            ArgumentNullException.ThrowIfNull(windowsRegistry);
            ArgumentNullException.ThrowIfNull(logger);

            _windowsRegistry = windowsRegistry;
            _logger = logger;
        }

        /// <summary>
        /// A second processor for the same type replaces the first.
        /// </summary>
        public void Add(SilentInstallEventType type, ISilentInstallEventProcessor processor)
        {
            _processors[type] = processor;
        }

        public async Task<bool> ProcessEventAsync(SilentInstallEvent silentInstallEvent)
        {
            if (!_processors.TryGetValue(silentInstallEvent.Type, out var processor))
            {
                _logger.LogError(Resources.MSG_FAILED_PROCESS_SILENT_INSTALL_EVENT_INVALID_TYPE, silentInstallEvent.Type);
                return true;
            }

            // The key exists only while an installation runs; reading its date needs no value in it.
            if (_windowsRegistry.GetModifiedDate(false, RegistryHive.LocalMachine, INSTALLER_IN_PROGRESS_KEY) is not null)
            {
                _logger.LogInformation(Resources.MSG_ANOTHER_INSTALLATION_IN_PROGRESS);
                return false;
            }

            await processor.ProcessAsync(silentInstallEvent);
            return true;
        }
    }
}
