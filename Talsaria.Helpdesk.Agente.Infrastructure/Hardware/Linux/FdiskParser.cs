/*
 * Builds disk and partition records from fdisk -l output. It runs under LANG=C so the English
 * labels it matches are present. GetDiskInfo walks the output as a state machine: a "Disk
 * …sectors" line opens a disk, and a partition table header switches to row parsing. Each row
 * becomes a record, and for each row a further fdisk run in cylinder units fetches the disk's
 * geometry. A disk with no parsed rows gets a single record from its disk state, emitted at two
 * consecutive blank lines or at the end of the output.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux;

public class FdiskParser : IFdiskParser
{
	private readonly IProcessHelper _processHelper;

	private string DEFAULT_DISK_TYPE = "unknown";

	/// <summary>
	/// Two consecutive blank lines mark the end of one disk's block.
	/// </summary>
	private int LINES_BETWEEN_DEVICES = 2;

	public FdiskParser(IProcessHelper processHelper)
	{
		ArgumentNullException.ThrowIfNull(processHelper, "processHelper");
		_processHelper = processHelper;
	}

	public IEnumerable<FdiskInformation> GetDiskInfo()
	{
		List<FdiskInformation> ret = new List<FdiskInformation>();
		bool isParsingPartition = false;
		string currentDisk = "";
		string currentDeviceHeader = "";
		int emptyLinesCount = 0;
		bool disksWithoutParsedPartitions = false;
		string currentPartition = "";
		string currentSystem = DEFAULT_DISK_TYPE;
		FdiskGeometry currentGeometry = null;
		ulong currentDiskSize = 0uL;
		foreach (string line in GetFdiskOutput("-l"))
		{
			string trimmed = line.Trim();
			// For "Disk /dev/sda: 20 GiB, 21474836480 bytes, 41943040 sectors", the disk is
			// "/dev/sda" and the size is 41943040.
			if (trimmed.StartsWith("Disk ") && trimmed.EndsWith("sectors"))
			{
				int diskIndex = "Disk ".Length;
				int diskDelimiterIndex = trimmed.IndexOf(':');
				currentDisk = trimmed.Substring(diskIndex, diskDelimiterIndex - diskIndex);
				currentDiskSize = GetSectors(trimmed);
				continue;
			}
			if (string.IsNullOrEmpty(trimmed))
			{
				emptyLinesCount++;
				// The first blank line falls through and ends row parsing below. Only the second
				// one closes the disk.
				if (emptyLinesCount == LINES_BETWEEN_DEVICES)
				{
					emptyLinesCount = 0;
					if (!disksWithoutParsedPartitions)
					{
						// The flag is set once a partition row has been emitted for this disk, so
						// the disk-only record is built only when no rows were found.
						FdiskInformation information = new FdiskInformation(currentPartition, currentDisk, currentDiskSize, currentSystem, currentGeometry);
						ret.Add(information);
						currentPartition = null;
					}
					disksWithoutParsedPartitions = false;
					currentDisk = "";
					continue;
				}
			}
			else
			{
				// Any non-blank line resets the count, so only adjacent blank lines close a disk.
				emptyLinesCount = 0;
			}
			if (trimmed.Contains("Device") && trimmed.Contains("Start") && trimmed.Contains("End"))
			{
				currentDeviceHeader = trimmed;
				isParsingPartition = true;
				continue;
			}
			if (isParsingPartition)
			{
				if (string.IsNullOrEmpty(trimmed))
				{
					isParsingPartition = false;
					continue;
				}
				string headerEnd = "End";
				string headerSectors = "Sectors";
				int endIndex = currentDeviceHeader.IndexOf(headerEnd) + headerEnd.Length;
				int sectorsIndex = currentDeviceHeader.IndexOf(headerSectors) + headerSectors.Length;
				int systemIndex = currentDeviceHeader.IndexOf("Type");
				// The sector count is the text between the end of the "End" label and the end of
				// the "Sectors" label in the header. This relies on the row's columns lining up
				// under the header, with both lines trimmed from column 0.
				string numberOfSectors = trimmed.Substring(endIndex, sectorsIndex - endIndex).Trim();
				currentPartition = trimmed.Split(' ', StringSplitOptions.None)[0];
				currentDiskSize = Convert.ToUInt64(numberOfSectors);
				// The type is everything from the header's "Type" offset to the end of the row, so
				// multi-word types stay whole.
				currentSystem = trimmed.Substring(systemIndex);
				// This launches another fdisk process for every partition row.
				currentGeometry = ParseFdiskGeometry(currentDisk);
				FdiskInformation information2 = new FdiskInformation(currentDisk, currentPartition, currentDiskSize, currentSystem, currentGeometry);
				ret.Add(information2);
				currentPartition = null;
				currentGeometry = null;
				currentSystem = DEFAULT_DISK_TYPE;
				disksWithoutParsedPartitions = true;
			}
		}
		// Flushes a disk that had no rows when the output ends before two blank lines.
		if (!string.IsNullOrEmpty(currentDisk) && !disksWithoutParsedPartitions)
		{
			FdiskInformation information3 = new FdiskInformation(currentPartition, currentDisk, currentDiskSize, currentSystem, currentGeometry);
			ret.Add(information3);
		}
		return ret;
	}

	private ulong GetSectors(string trimmed)
	{
		// Returns the number before "sectors" at the end of the line, or 0 if the line does not
		// fit the pattern.
		Match match = Regex.Match(trimmed, "^.* bytes, (\\d+) sectors$");
		ulong nSectors = 0uL;
		if (match.Success && match.Groups.Count > 1)
		{
			nSectors = Convert.ToUInt64(match.Groups[1].Value);
		}
		return nSectors;
	}

	/// <summary>
	/// Returns the number of partitions for a specific disk
	/// </summary>
	/// <param name="disk">The disk which you want to verify</param>
	public int GetFdiskPartitionCount(string disk)
	{
		// Counts non-blank rows after each partition table header until the next blank line. A
		// disk with no table gives 0.
		int partitionCount = 0;
		string arguments = "-l " + disk;
		string[] lines = GetFdiskOutput(arguments);
		bool isParsingPartition = false;
		string[] array = lines;
		foreach (string line in array)
		{
			string trimmed = line.Trim();
			if (trimmed.Contains("Device") && trimmed.Contains("Start") && trimmed.Contains("End"))
			{
				isParsingPartition = true;
				continue;
			}
			if (isParsingPartition)
			{
				if (string.IsNullOrEmpty(trimmed))
				{
					isParsingPartition = false;
					continue;
				}
				partitionCount++;
			}
		}
		return partitionCount;
	}

	/// <summary>
	/// With the assumption that we have only one fdisk geometry per disk in this CPE (Previously tested).
	/// </summary>
	private FdiskGeometry ParseFdiskGeometry(string disk)
	{
		// The first line starting with "Geometry" is used. Returns null when there is no such line
		// or the pattern fails. A failed TryParse leaves that value at 0.
		FdiskGeometry fdiskGeometry = null;
		string fdiskGeometryOutput = "-l -u=cylinders " + disk;
		string fdiskGeometryLine = GetFdiskOutput(fdiskGeometryOutput, StringSplitOptions.RemoveEmptyEntries)?.FirstOrDefault((string x) => x.StartsWith("Geometry"));
		if (fdiskGeometryLine != null)
		{
			Regex geometryRegex = new Regex("Geometry: (\\d{1,}) heads, (\\d{1,}) sectors/track, (\\d{1,}) cylinders");
			Match geometryData = geometryRegex.Match(fdiskGeometryLine);
			if (geometryData.Success && geometryData.Groups.Count > 3)
			{
				ulong heads = 0uL;
				ulong.TryParse(geometryData.Groups[1].Value, out heads);
				ulong nSectors;
				ulong.TryParse(geometryData.Groups[2].Value, out nSectors);
				ulong cylinders;
				ulong.TryParse(geometryData.Groups[3].Value, out cylinders);
				fdiskGeometry = new FdiskGeometry(heads, nSectors, cylinders);
			}
		}
		return fdiskGeometry;
	}

	private string[] GetFdiskOutput(string args, StringSplitOptions splitOptions = StringSplitOptions.None)
	{
		// Output is split with None by default so GetDiskInfo still sees the blank lines it
		// counts.
		Dictionary<string, string> environmentVariables = new Dictionary<string, string> { { "LANG", "C" } };
		_processHelper.LaunchProcess("fdisk", args, -1, out string output, out string _, out var _, environmentVariables);
		return output.Split('\n', splitOptions);
	}
}
