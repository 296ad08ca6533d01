/*
 * Reports whether a named Windows service is running through the Windows service manager. It first
 * confirms that the service exists, so an unknown name is logged at debug level and reported as
 * not running.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.SystemServices
{
    [SupportedOSPlatform("Windows")]
    public class WindowsServiceStatusReporter : IServiceStatusReporter
    {
        private readonly IWindowsServiceManager _windowsServiceManager;
        private readonly ILogger<WindowsServiceStatusReporter> _logger;

        public WindowsServiceStatusReporter(IWindowsServiceManager windowsServiceManager, ILogger<WindowsServiceStatusReporter> logger)
        {
            ArgumentNullException.ThrowIfNull(windowsServiceManager);
            ArgumentNullException.ThrowIfNull(logger);

            _windowsServiceManager = windowsServiceManager;
            _logger = logger;
        }

        [SuppressMessage("Reliability", "CA2201:Do not raise reserved exception types", Justification = "<Pending>")]
        public bool IsServiceRunning(string serviceName)
        {
            // Checked first so that IsRunning below is only asked about a service the manager can
            // find.
            var servicoWindowsService = _windowsServiceManager.GetServiceByName(serviceName);

            if (servicoWindowsService is null)
            {
                _logger.LogDebug(Resources.MSG_SERVICE_NOT_FOUND, serviceName);
                return false;
            }

            // Queries by name a second time rather than reading state from the object found above.
            return _windowsServiceManager.IsRunning(serviceName);
        }
    }
}
