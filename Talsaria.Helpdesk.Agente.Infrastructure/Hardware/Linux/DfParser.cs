/*
 * Turns df output into one DfInformation per filesystem row. df runs with -hk under LANG=C and the
 * header row is skipped. Each row is split on spaces to get the source and two size columns. The
 * mount point is cut at the column where the header's "Mounted on" label starts, so it can hold
 * spaces.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux;

public class DfParser : IDfParser
{
	private readonly IProcessHelper _processHelper;

	public DfParser(IProcessHelper processHelper)
	{
		ArgumentNullException.ThrowIfNull(processHelper, "processHelper");
		_processHelper = processHelper;
	}

	public IEnumerable<DfInformation> GetDiskInfo()
	{
		List<DfInformation> ret = new List<DfInformation>();
		Dictionary<string, string> environmentVariables = new Dictionary<string, string> { { "LANG", "C" } };
		string arguments = "-hk";
		_processHelper.LaunchProcess("df", arguments, -1, out string output, out string _, out var _, environmentVariables);
		string[] strArray = output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
		// Index 0 throws if df printed nothing.
		string headerLine = strArray[0];
		foreach (string line in strArray.Skip(1))
		{
			string[] splitted = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string source = splitted[0].Trim();
			// Fields 2 and 3 are scaled by 1024, so 2048 becomes 2097152. Convert throws if a
			// field is not plain digits.
			ulong temporarySize = Convert.ToUInt64(splitted[2].Trim()) * 1024;
			ulong available = Convert.ToUInt64(splitted[3].Trim()) * 1024;
			int mountedOnIndex = headerLine.IndexOf("Mounted on");
			// The row must reach the header's column offset, or Substring throws.
			string target = line.Substring(mountedOnIndex);
			DfInformation information = new DfInformation(source, temporarySize, available, target);
			ret.Add(information);
		}
		return ret;
	}
}
