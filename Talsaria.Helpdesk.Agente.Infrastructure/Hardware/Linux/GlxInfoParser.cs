/*
 * Collects OpenGL renderer details for each local X display. Display numbers from the base class
 * feed glxinfo runs, which are launched through runuser as the user reported by the system info
 * service, under LANG=C. Output is read as blocks started by "display:" lines. Vendor, Device,
 * Version and Video memory lines fill the open block, and each block becomes one GlxInfo when the
 * next one starts or the output ends. Any text on the error stream discards every result for that
 * display.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux;

public class GlxInfoParser : BaseDisplaysDirectoryInfo, IGlxInfoParser
{
	private readonly IProcessHelper _processHelper;

	private readonly ISystemInfo _systemInfo;

	public GlxInfoParser(IProcessHelper processHelper, ISystemInfo systemInfo, IFileSystem fileSystem)
		: base(fileSystem)
	{
		ArgumentNullException.ThrowIfNull(processHelper, "processHelper");
		ArgumentNullException.ThrowIfNull(systemInfo, "systemInfo");
		ArgumentNullException.ThrowIfNull(fileSystem, "fileSystem");
		_processHelper = processHelper;
		_systemInfo = systemInfo;
	}

	public IEnumerable<GlxInfo> ParseGlxInfo()
	{
		// GetDisplays reads the directory at call time, but SelectMany is deferred, so glxinfo
		// runs only when the caller enumerates.
		return GetDisplays().SelectMany((string x) => ParseGlxInfo(x));
	}

	private IEnumerable<GlxInfo> ParseGlxInfo(string displayName)
	{
		// Only digit-only names such as "0" (from socket X0) reach the command line built below.
		// Anything else yields nothing.
		if (displayName == null || !Regex.IsMatch(displayName, "^[0-9]+$"))
		{
			return Enumerable.Empty<GlxInfo>();
		}
		List<GlxInfo> ret = new List<GlxInfo>();
		Dictionary<string, string> environmentVariables = new Dictionary<string, string> { { "LANG", "C" } };
		// Blocks on the async user lookup.
		string user = _systemInfo.GetUserNameAsync().GetAwaiter().GetResult();
		_processHelper.LaunchProcess("runuser", $"-l {user} -c \"glxinfo -display :{displayName}\"", -1, out string output, out string error, out var _, environmentVariables);
		if (!string.IsNullOrEmpty(error))
		{
			return Enumerable.Empty<GlxInfo>();
		}
		string display = null;
		string screen = null;
		string vendor = null;
		string vendorId = null;
		string deviceId = null;
		string device = null;
		string videoMemory = null;
		string version = null;
		string[] array = output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
		foreach (string line in array)
		{
			string trimmed = line.Trim();
			if (trimmed.StartsWith("display:"))
			{
				// Closes the previous block before opening a new one. The call does nothing when
				// no block is open.
				AddResultToList(ret, ref display, ref screen, ref vendor, ref vendorId, ref deviceId, ref device, ref videoMemory, ref version);
				// "display: :0  screen: 0" gives display ":0" and screen "0". On a failed match,
				// display stays null and the following lines are ignored until the next header.
				Regex displayRegex = new Regex("display: (.*)  screen: (.*)$");
				Match displayData = displayRegex.Match(trimmed);
				if (displayData.Success)
				{
					display = displayData.Groups[1].Value;
					screen = displayData.Groups[2].Value;
				}
			}
			else
			{
				// Lines before the first display header are skipped.
				if (display == null)
				{
					continue;
				}
				if (trimmed.StartsWith("Vendor:"))
				{
					vendor = trimmed.Replace("Vendor:", string.Empty).Trim();
					// "Name (0x1234)" gives vendorId "0x1234" and vendor "Name". A value without
					// parentheses is kept whole.
					Regex vendorRegex = new Regex(".* \\((.*)\\)$");
					Match vendorData = vendorRegex.Match(vendor);
					if (vendorData.Success && vendorData.Groups.Count > 1)
					{
						vendorId = vendorData.Groups[1].Value.ToLower();
					}
					int deviceIndex = vendor.LastIndexOf('(');
					if (deviceIndex != -1)
					{
						vendor = vendor.Substring(0, deviceIndex).Trim();
					}
				}
				else if (trimmed.StartsWith("Device:"))
				{
					device = trimmed.Replace("Device:", string.Empty).Trim();
					Regex deviceRegex = new Regex(".*\\((.*)\\)$");
					Match deviceData = deviceRegex.Match(device);
					if (deviceData.Success && deviceData.Groups.Count > 1)
					{
						deviceId = deviceData.Groups[1].Value.ToLower();
					}
					int deviceIndex2 = device.LastIndexOf('(');
					if (deviceIndex2 != -1)
					{
						device = device.Substring(0, deviceIndex2).Trim();
					}
				}
				else if (trimmed.StartsWith("Version:"))
				{
					version = trimmed.Replace("Version:", string.Empty).Trim();
				}
				else if (trimmed.StartsWith("Video memory:"))
				{
					videoMemory = trimmed.Replace("Video memory:", string.Empty).Trim();
				}
			}
		}
		// Emits the last block, which no later header closed.
		if (display != null)
		{
			AddResultToList(ret, ref display, ref screen, ref vendor, ref vendorId, ref deviceId, ref device, ref videoMemory, ref version);
		}
		return ret;
	}

	/// <summary>
	/// The fields are passed by ref so the caller's locals are cleared after the record is built,
	/// ready for the next block.
	/// </summary>
	private static void AddResultToList(List<GlxInfo> listToAdd, ref string display, ref string screen, ref string vendor, ref string vendorId, ref string deviceId, ref string device, ref string videoMemory, ref string version)
	{
		if (display != null)
		{
			GlxInfo glxInfo = new GlxInfo(display, screen, vendor, vendorId, device, deviceId, version, videoMemory);
			listToAdd.Add(glxInfo);
			display = null;
			screen = null;
			vendor = null;
			vendorId = null;
			deviceId = null;
			device = null;
			videoMemory = null;
			version = null;
		}
	}
}
