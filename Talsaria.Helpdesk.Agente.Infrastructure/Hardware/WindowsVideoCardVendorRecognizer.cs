/*
 * Names a graphics card vendor by extracting the PCI vendor code from a PnP instance ID and
 * looking it up in a fixed table. Unknown or absent codes yield an empty string.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

[SupportedOSPlatform("Windows")]
public class WindowsVideoCardVendorRecognizer : IVideoCardVendorRecognizer
{
	/// <summary>
	/// Keys are four-digit uppercase hex codes. The default comparer is case-sensitive, so "10de"
	/// does not match "10DE".
	/// </summary>
	private Dictionary<String, String> _deviceVendors = new()
	{
		{ "1002", "Advanced Micro Devices, Inc." },
		{ "1010", "ImgTec" },
		{ "10DE", "NVIDIA" },
		{ "13B5", "ARM" },
		{ "5143", "Qualcomm" },
		{ "8086", "Intel" },
		{ "1043", "ASUSTeK" },
		{ "196D", "Club 3D" },
		{ "1092", "Diamond Multimedia" },
		{ "18BC", "GeCube" },
		{ "1458", "Gigabyte" },
		{ "17AF", "HIS" },
		{ "16F3", "Jetway" },
		{ "1462", "MSI" },
		{ "1DA2", "Sapphire" },
		{ "148C", "PowerColor" },
		{ "1545", "VisionTek" },
		{ "1682", "XFX" },
		{ "1025", "Acer" },
		{ "106B", "Apple" },
		{ "1028", "Dell" },
		{ "107B", "Gateway" },
		{ "103C", "HP" },
		{ "17AA", "Lenovo" },
		{ "104D", "Sony" },
		{ "1179", "Toshiba" }
	};
	public String GetVideoCardVendor(String pnpInstanceID)
	{
		var vendor = String.Empty;

		// Captures the hex digits between "VEN_" and the next "&". For example,
		// "PCI\VEN_10DE&DEV_..." gives "10DE", which maps to "NVIDIA". A null ID makes Regex.Match
		// throw ArgumentNullException.
		var regex = new Regex("VEN_([0-9a-fA-F]+)&");

		var matches = regex.Match(pnpInstanceID);
		if (matches.Success && matches.Groups.Count > 1)
		{
			var vendorId = matches.Groups[1].Value;
			if (_deviceVendors.ContainsKey(vendorId))
			{
				vendor = _deviceVendors[vendorId];
			}

		}

		return vendor;
	}
}
