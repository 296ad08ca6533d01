using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using Talsaria.Helpdesk.Agente.Application.Interfaces.TeamViewer;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Runtime.Versioning;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.TeamViewer
{
    /// <summary>
    /// TeamViewer keeps its id as ClientID under HKLM\SOFTWARE\TeamViewer, in the 64-bit view or,
    /// for the 32-bit build, the 32-bit one.
    /// </summary>
    [SupportedOSPlatform("Windows")]
    public class WindowsTeamViewerInfo : ITeamViewerInfo
    {
        private const string TEAMVIEWER_KEY = @"SOFTWARE\TeamViewer";
        private const string CLIENT_ID = "ClientID";
        private const string NOT_INSTALLED = "-1";

        private readonly IWindowsRegistry _windowsRegistry;
        private readonly ILogger<WindowsTeamViewerInfo> _logger;

        public WindowsTeamViewerInfo(IWindowsRegistry windowsRegistry, ILogger<WindowsTeamViewerInfo> logger)
        {
            ArgumentNullException.ThrowIfNull(windowsRegistry);
            ArgumentNullException.ThrowIfNull(logger);

            _windowsRegistry = windowsRegistry;
            _logger = logger;
        }

        public ValueTask<string> GetIdAsync()
        {
            var id = NOT_INSTALLED;

            try
            {
                var value = _windowsRegistry.GetValue<string>(TEAMVIEWER_KEY, CLIENT_ID, RegistryView.Registry64)
                            ?? _windowsRegistry.GetValue<string>(TEAMVIEWER_KEY, CLIENT_ID, RegistryView.Registry32);
                if (!string.IsNullOrEmpty(value))
                {
                    id = value;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, Resources.MSG_WINDOWS_TEAMVIEWER_FAILURE);
            }

            return ValueTask.FromResult(id);
        }
    }
}
