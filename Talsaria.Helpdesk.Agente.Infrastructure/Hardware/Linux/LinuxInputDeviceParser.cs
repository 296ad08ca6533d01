/*
 * Lists input devices of a requested kind from /proc/bus/input/devices. A type-to-text mapping,
 * seeded with mouse and keyboard and changeable through AddOrUpdateDeviceType, picks the "N:
 * Name=" lines whose text contains the mapped word, ignoring case. The quoted name is taken, and
 * the vendor comes from the Vendor= field of the line just above, looked up in usb.ids through the
 * vendor parser.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using Talsaria.Helpdesk.Agente.Infrastructure.Utils;
using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux;

[SupportedOSPlatform("Linux")]
public class LinuxInputDeviceParser : BaseFileReader, IInputDeviceParser
{
	private readonly IVendorFileParser _vendorFileParser;

	private Dictionary<LinuxInputDeviceType, string> _inputDevicesMapping;

	public LinuxInputDeviceParser(IFileSystem fileSystem, IVendorFileParser vendorFileParser)
		: base(fileSystem)
	{
		ArgumentNullException.ThrowIfNull(vendorFileParser, "vendorFileParser");
		_vendorFileParser = vendorFileParser;
		CreateInputDevicesMapping();
	}

	private void CreateInputDevicesMapping()
	{
		_inputDevicesMapping = new Dictionary<LinuxInputDeviceType, string>();
		AddOrUpdateDeviceType(LinuxInputDeviceType.Mouse, "mouse");
		AddOrUpdateDeviceType(LinuxInputDeviceType.Keyboard, "keyboard");
	}

	public void AddOrUpdateDeviceType(LinuxInputDeviceType type, string description)
	{
		_inputDevicesMapping[type] = description;
	}

	public IEnumerable<InputDeviceInformation> ListInputDevices(LinuxInputDeviceType deviceType)
	{
		List<InputDeviceInformation> ret = new List<InputDeviceInformation>();
		string[] contents = TryReadLinesFromFile("/proc/bus/input/devices");
		string lastValueRead = "";
		// A type with no mapping returns an empty list.
		if (_inputDevicesMapping.ContainsKey(deviceType))
		{
			string[] array = contents;
			foreach (string line in array)
			{
				if (!line.StartsWith("N: Name=") || line.IndexOf(_inputDevicesMapping[deviceType], StringComparison.OrdinalIgnoreCase) < 0)
				{
					// Every non-matching line is remembered, so at a matching name line this holds
					// the line directly above it.
					lastValueRead = line;
					continue;
				}
				// `N: Name="USB Mouse"` splits on quotes into a middle element, "USB Mouse".
				string[] splitted = line.Split('"', StringSplitOptions.None);
				string vendor = string.Empty;
				if (splitted.Length > 1)
				{
					if (!string.IsNullOrEmpty(lastValueRead))
					{
						// From "I: Bus=0003 Vendor=1234 Product=5678" this takes "1234". A line
						// without Vendor= gives null.
						string vendorId = (from x in lastValueRead.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select((string x) => x.Split('=', StringSplitOptions.RemoveEmptyEntries)).Where((string[] x) => x.Length > 1 && x[0] == "Vendor")
							select x[1]).FirstOrDefault();
						vendor = _vendorFileParser.GetVendor("usb.ids", vendorId);
					}
					InputDeviceInformation information = new InputDeviceInformation(splitted[1], vendor);
					ret.Add(information);
				}
				// A matched line also becomes the previous line for the next entry.
				lastValueRead = line;
			}
		}
		return ret;
	}
}
