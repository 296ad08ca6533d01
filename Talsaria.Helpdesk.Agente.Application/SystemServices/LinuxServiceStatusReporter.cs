/*
 * Reports whether a named systemd unit is running by scanning the units listed by the systemctl
 * parser. An unknown name is logged at debug level and reported as not running.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.SystemServices
{
    [SupportedOSPlatform("Linux")]
    public class LinuxServiceStatusReporter : IServiceStatusReporter
    {
        private readonly ISystemctlParser _systemctlParser;
        private readonly ILogger<LinuxServiceStatusReporter> _logger;

        public LinuxServiceStatusReporter(ISystemctlParser systemctlParser, ILogger<LinuxServiceStatusReporter> logger)
        {
            ArgumentNullException.ThrowIfNull(systemctlParser);
            ArgumentNullException.ThrowIfNull(logger);

            _systemctlParser = systemctlParser;
            _logger = logger;
        }

        [SuppressMessage("Reliability", "CA2201:Do not raise reserved exception types", Justification = "<Pending>")]
        public bool IsServiceRunning(string serviceName)
        {
            // A null name becomes empty so it can be logged and compared; units with a null name
            // never match it.
            serviceName ??= string.Empty;

            // Both sides are lowercased, so Foo.service matches foo.service, and the first match
            // wins.
            var service = _systemctlParser.ListServices().FirstOrDefault(x => x.Unit?.ToLower() == serviceName?.ToLower());

            if (service is null)
            {
                _logger.LogDebug(Resources.MSG_SERVICE_NOT_FOUND, serviceName);
                return false;
            }

            // Only the Running sub-state counts; any other sub-state returns false.
            return service.Sub == SystemctlSubState.Running;
        }
    }
}
