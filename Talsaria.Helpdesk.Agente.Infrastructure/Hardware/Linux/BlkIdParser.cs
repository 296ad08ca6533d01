/*
 * Reads one attribute of a block device by running blkid and pulling the value of a KEY="value"
 * pair out of its output. The label and the filesystem type are the two keys exposed, and an empty
 * string comes back when the key is absent.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using System;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux;

public class BlkIdParser : IBlkIdParser
{
	private readonly IProcessHelper _processHelper;

	public BlkIdParser(IProcessHelper processHelper)
	{
		ArgumentNullException.ThrowIfNull(processHelper, "processHelper");
		_processHelper = processHelper;
	}

	public string GetDiskLabel(string disk)
	{
		return GetBlkidInfo(disk, "LABEL");
	}

	public string GetDiskFormat(string disk)
	{
		return GetBlkidInfo(disk, "TYPE");
	}

	private string GetBlkidInfo(string disk, string information)
	{
		string label = string.Empty;
		// A null disk becomes an empty argument, so blkid is run with no device named and the
		// first match in its output wins.
		_processHelper.LaunchProcess("blkid", disk ?? "", -1, out string output, out string _, out var _);
		// The lookbehind stops the key from matching inside a longer one, so LABEL does not hit
		// PARTLABEL="x". The lazy group stops at the first closing quote.
		Regex regex = new Regex("(?<!\\w)" + information + "=\"(.*?)\"");
		Match match = regex.Match(output);
		if (match.Success && match.Groups.Count > 1)
		{
			label = match.Groups[1].Value;
		}
		return label;
	}
}
