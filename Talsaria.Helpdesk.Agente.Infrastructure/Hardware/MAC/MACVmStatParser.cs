/*
 * Reads macOS memory counters by running vm_stat. The first line supplies the page size, and every
 * later "Label: count." line becomes a byte value keyed by its label. Ten labels are picked into a
 * MACVmStat. If the page size line does not match, an error is logged and saved, and
 * MACVmStat.InvalidMemory is returned.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC;

public class MACVmStatParser : IMACVmStatParser
{
	private readonly IProcessHelper _processHelper;

	private readonly ILogger<MACVmStatParser> _logger;

	public MACVmStatParser(IProcessHelper processHelper, ILogger<MACVmStatParser> logger)
	{
		ArgumentNullException.ThrowIfNull(processHelper, "processHelper");
		ArgumentNullException.ThrowIfNull(logger, "logger");
		_processHelper = processHelper;
		_logger = logger;
	}

	public async ValueTask<MACVmStat> GetMemory()
	{
		_processHelper.LaunchProcess("vm_stat", string.Empty, -1, out string output, out string _, out var _);
		string[] lines = output.Split('\n', StringSplitOptions.RemoveEmptyEntries).ToArray();
		// "(page size of 16384 bytes)" yields "16384".
		Match match = Regex.Match(lines[0], ".*\\(page size of (.\\d+) bytes\\)");
		if (match.Success && match.Groups.Count > 1)
		{
			// A failed parse leaves pageSize at 0, which zeroes every value.
			ulong.TryParse(match.Groups[1].Value, out var pageSize);
			// A line without ':' or a repeated label throws here. A missing label throws at the
			// lookup below.
			Dictionary<string, ulong> values = lines.Skip(1).ToDictionary((string x) => x.Substring(0, x.IndexOf(':')), (string x) => ConvertMemory(x, pageSize));
			return new MACVmStat(values["Pages wired down"], values["Pages active"], values["Pages inactive"], values["Pages speculative"], values["Pages throttled"], values["Pages free"], values["Pages occupied by compressor"], values["Anonymous pages"], values["Pages purgeable"], values["File-backed pages"]);
		}
		await _logger.LogErrorAndSaveToDB(Resources.MSG_FAILED_GET_RAM_MEMORY);
		return MACVmStat.InvalidMemory;
	}

	private ulong ConvertMemory(string memory, ulong pageSize)
	{
		// "Pages free:  12345." becomes 12345 × 16384 = 202260480 bytes.
		return Convert.ToUInt64(memory.Substring(memory.IndexOf(':') + 1).Replace(".", string.Empty).Trim()) * pageSize;
	}
}
