/*
 * Answers whether a launchd job is running on macOS by looking it up by name through the launchctl
 * parser. A job that cannot be found is logged at debug level and reported as not running.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Services;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.SystemServices
{
    [SupportedOSPlatform("MacOS")]
    public class MACServiceStatusReporter : IServiceStatusReporter
    {
        private readonly IMACLaunchctlServiceParser _macLaunchctlServiceParser;
        private readonly ILogger<MACServiceStatusReporter> _logger;

        public MACServiceStatusReporter(IMACLaunchctlServiceParser macLaunchctlServiceParser, ILogger<MACServiceStatusReporter> logger)
        {
            ArgumentNullException.ThrowIfNull(macLaunchctlServiceParser);
            ArgumentNullException.ThrowIfNull(logger);

            _macLaunchctlServiceParser = macLaunchctlServiceParser;
            _logger = logger;
        }

        /// <summary>
        /// A launchd job counts as running only when it has a PID.
        /// </summary>
        public bool IsServiceRunning(string serviceName)
        {
            // The name is passed unchanged, so case and null handling are left to the parser.
            var service = _macLaunchctlServiceParser.GetServiceByName(serviceName);

            if (service is null)
            {
                _logger.LogDebug(Resources.MSG_SERVICE_NOT_FOUND, serviceName);
                return false;
            }

            // A job that is listed but has no PID returns false, as does an unknown one, so
            // callers cannot tell the two apart.
            return service.Pid.HasValue;
        }
    }
}
