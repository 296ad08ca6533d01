/*
 * Reads installed memory through dmidecode. Type 16 output gives the slot count. Type 17 output is
 * scanned line by line into one DmiDecodeMemory per "Memory Device" block. Each recognised "Key:"
 * line fills a field of the current record: type names are mapped by an extension method,
 * manufacturers go through the injected lookup, and sizes and speeds are converted by the private
 * helpers.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Extensions;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux;

public class DmidecodeMemoryParser : IDmiDecodeMemoryParser
{
	private const string NO_MODULE_INSTALLED = "No Module Installed";

	private const string UNKNOWN_INFO = "Unknown";

	private readonly IProcessHelper _processHelper;

	private readonly IDmiDecodeMemoryManufacturer _dmiDecodeMemoryManufacturer;

	public DmidecodeMemoryParser(IProcessHelper processHelper, IDmiDecodeMemoryManufacturer dmiDecodeMemoryManufacturer)
	{
		ArgumentNullException.ThrowIfNull(processHelper, "processHelper");
		ArgumentNullException.ThrowIfNull(dmiDecodeMemoryManufacturer, "dmiDecodeMemoryManufacturer");
		_processHelper = processHelper;
		_dmiDecodeMemoryManufacturer = dmiDecodeMemoryManufacturer;
	}

	public int GetTotalMemorySlots()
	{
		string fieldName = "Number Of Devices:";
		_processHelper.LaunchProcess("dmidecode", "-t 16", -1, out string output, out string _, out var _);
		// Only the first trimmed line starting with the field name counts. "Number Of Devices: 4"
		// gives 4.
		string text = (from x in output.Split('\n', StringSplitOptions.RemoveEmptyEntries)
			select x.Trim()).FirstOrDefault((string x) => x.StartsWith(fieldName));
		text = text?.Replace(fieldName, string.Empty)?.Trim();
		// No such line gives 0. A non-numeric value makes Convert.ToInt32 throw.
		return (text == null) ? 0 : Convert.ToInt32(text);
	}

	public IEnumerable<DmiDecodeMemory> GetMemorySlots()
	{
		List<DmiDecodeMemory> ret = new List<DmiDecodeMemory>();
		Dictionary<string, string> environmentVariables = new Dictionary<string, string> { { "LANG", "en_US.UTF-8" } };
		_processHelper.LaunchProcess("dmidecode", "-t 17", -1, out string output, out string _, out var _, environmentVariables);
		IEnumerable<string> enumerable = from x in output.Split('\n')
			select x.Trim();
		// This placeholder absorbs any fields that appear before the first "Memory Device" header.
		// It is never added to the result.
		DmiDecodeMemory dmiMemory = new DmiDecodeMemory();
		foreach (string trimmedLine in enumerable)
		{
			if (trimmedLine.StartsWith("Memory Device"))
			{
				dmiMemory = new DmiDecodeMemory();
				ret.Add(dmiMemory);
				continue;
			}
			// Each prefix match ends the iteration with continue, so a line fills at most one
			// field. "Type Detail:" and "Bank Locator:" do not start with "Type:" or "Locator:",
			// so they are skipped.
			if (trimmedLine.StartsWith("Type:"))
			{
				string memoryTypeString = trimmedLine.Substring("Type:".Length).Trim();
				dmiMemory.MemoryType = memoryTypeString.GetMemoryTypeFromName();
				continue;
			}
			if (trimmedLine.StartsWith("Size:"))
			{
				string sizeString = trimmedLine.Substring("Size:".Length).Trim();
				dmiMemory.Size = ExtractMemorySizeInBytes(sizeString);
				continue;
			}
			if (trimmedLine.StartsWith("Speed:"))
			{
				string speedString = trimmedLine.Substring("Speed:".Length).Trim();
				dmiMemory.Speed = GetSpeed(speedString);
				continue;
			}
			if (trimmedLine.StartsWith("Manufacturer:"))
			{
				string providerString = trimmedLine.Substring("Manufacturer:".Length).Trim();
				dmiMemory.Manufacturer = _dmiDecodeMemoryManufacturer.GetManufacturer(providerString);
				continue;
			}
			if (trimmedLine.StartsWith("Part Number:"))
			{
				string partNumberString = trimmedLine.Substring("Part Number:".Length).Trim();
				dmiMemory.PartNumber = partNumberString;
				continue;
			}
			if (trimmedLine.StartsWith("Locator:"))
			{
				string locatorString = trimmedLine.Substring("Locator:".Length).Trim();
				dmiMemory.Locator = locatorString;
				continue;
			}
			if (trimmedLine.StartsWith("Serial Number:"))
			{
				string serialNumberString = trimmedLine.Substring("Serial Number:".Length).Trim();
				dmiMemory.SerialNumber = serialNumberString;
			}
		}
		return ret;
	}

	/// <summary>
	/// Takes the leading number of a value such as "2400 MT/s" and returns 2400. "Unknown" gives 0,
	/// and any other non-numeric text makes uint.Parse throw.
	/// </summary>
	private uint GetSpeed(string data)
	{
		if (data.Equals("Unknown"))
		{
			return 0u;
		}
		return uint.Parse(data.Split(' ', StringSplitOptions.RemoveEmptyEntries)[0]);
	}

	/// <summary>
	/// Converts a size such as "8 GB" to bytes with binary multiples: 8 × 1024³ = 8589934592. "No
	/// Module Installed" gives 0. A unit outside kB–EB leaves the number unscaled, and a value with
	/// no unit makes parts[1] throw.
	/// </summary>
	private ulong ExtractMemorySizeInBytes(string data)
	{
		if (data.Equals("No Module Installed"))
		{
			return 0uL;
		}
		string[] parts = data.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		ulong memorySize = ulong.Parse(parts[0]);
		ulong num;
		switch (parts[1])
		{
		case "kB":
			num = memorySize * 1024;
			break;
		case "MB":
			// Powers of 1024 up to 1024⁶ are exact in a double, so these casts lose nothing.
			num = memorySize * (ulong)Math.Pow(1024.0, 2.0);
			break;
		case "GB":
			num = memorySize * (ulong)Math.Pow(1024.0, 3.0);
			break;
		case "TB":
			num = memorySize * (ulong)Math.Pow(1024.0, 4.0);
			break;
		case "PB":
			num = memorySize * (ulong)Math.Pow(1024.0, 5.0);
			break;
		case "EB":
			num = memorySize * (ulong)Math.Pow(1024.0, 6.0);
			break;
		default:
			num = memorySize;
			break;
		}
		memorySize = num;
		return memorySize;
	}
}
