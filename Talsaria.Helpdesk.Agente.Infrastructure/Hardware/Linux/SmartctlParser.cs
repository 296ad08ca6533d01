/*
 * Reads a disk's firmware version from smartctl --xall output, run with LANG=C so that the
 * "Firmware Version:" label matches. The first line that starts with that label is used, and the
 * trimmed text after it is returned. Any exception is logged and saved through LogErrorAndSaveToDB
 * with the device name, and the method then returns an empty string. The only await in the method
 * is in that logging step.
 */
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux
{
    public class SmartctlParser : ISmartctlParser
    {
        private readonly IProcessHelper _processHelper;
        private readonly ILogger<SmartctlParser> _logger;

        public SmartctlParser(IProcessHelper processHelper, ILogger<SmartctlParser> logger)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            ArgumentNullException.ThrowIfNull(logger, nameof(logger));

            _processHelper = processHelper;
            _logger = logger;
        }

        public async ValueTask<string> GetFirmwareAsync(string device)
        {
            string result = "";
            try
            {
                var firmwareHeader = "Firmware Version:";
                var env = new Dictionary<string, string>
                {
                   { "LANG", "C" }
                };
                _processHelper.LaunchProcess("smartctl", $"--xall {device}", -1, out string devResult, out _, out _, env);
                // The label must start the line exactly, with no leading spaces. A missing row
                // leaves the result as "".
                var firmwareRow = devResult.Split('\n').FirstOrDefault(x => x.StartsWith(firmwareHeader));
                if (firmwareRow != null)
                {
                    // For example, "Firmware Version: ABC123" gives "ABC123".
                    result = firmwareRow[firmwareHeader.Length..].Trim();
                }
            }
            catch (Exception error)
            {
                // The failure is not rethrown, so callers see an empty string, the same as when no
                // firmware row is found.
                await _logger.LogErrorAndSaveToDB(error, Resources.MSG_FAILED_GET_DISK_FIRMWARE, device);
            }
            return result;
        }
    }
}
