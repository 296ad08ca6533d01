/*
 * Lists the audio devices reported by "system_profiler SPAudioDataType". It skips the report's
 * header lines and trims every line, then opens a device at a line ending in a colon. A device is
 * added to the result once two blank lines have been seen, and its Manufacturer line is captured
 * on the way.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC;

[SupportedOSPlatform("MacOS")]
public class MACAudioDataTypeParser : IMACAudioDataTypeParser
{
	#region Constants

	/// <summary>
	/// Total headers supported for parsing
	/// </summary>
	private const Int32 TOTAL_HEADERS = 4;

	/// <summary>
	/// Expected blank lines on new device
	/// </summary>
	private const Int32 EXPECTED_BLANK_LINES_ON_NEW_DEVICE = 2;
	#endregion

	#region Fields

	private readonly IProcessHelper _processHelper;
	#endregion
	#region Constructors

	public MACAudioDataTypeParser(IProcessHelper processHelper)
	{
		ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));

		_processHelper = processHelper;
	}
	#endregion

	#region Public Methods

	public IEnumerable<MACAudioDataType> GetAudioDevices()
	{
		var result = new List<MACAudioDataType>();

		// LANG=C keeps the labels in English, so the "Manufacturer:" prefix can match.
		_processHelper.LaunchProcess("system_profiler", "SPAudioDataType", -1, out var output, out var error, out var exitCode, new Dictionary<string, string> { { "LANG", "C" } });
		// The first four lines are taken as the report header. Trimming removes indentation, so
		// nesting depth is not distinguished.
		var splittedOutput = output.Split('\n').Skip(TOTAL_HEADERS).Select(x => x.Trim());

		Int32 numberOfBlankLines = 0;
		bool readAudioDevice = false;
		MACAudioDataType device = null;

		foreach (var value in splittedOutput)
		{
			// A new device starts only when none is open. While a device is being read, property
			// lines ending in a colon are not taken as new names.
			if (!readAudioDevice && value.EndsWith(":"))
			{
				readAudioDevice = true;
				device = new MACAudioDataType();
				device.DeviceName = value.Replace(":", String.Empty);
			}

			if (device != null)
			{
				if (String.IsNullOrEmpty(value))
				{
					// The counter is not reset by non-blank lines, so any second blank line since
					// the last completed device closes the current one. A device still open when
					// the output ends is not returned.
					if ((++numberOfBlankLines) == EXPECTED_BLANK_LINES_ON_NEW_DEVICE)
					{
						readAudioDevice = false;
						result.Add(device);
						numberOfBlankLines = 0;
					}
				}
				else
				{
					if (value.StartsWith("Manufacturer:"))
					{
						device.Manufacturer = value.Replace("Manufacturer:", String.Empty).Trim();
					}
				}
			}
		}

		return result;
	}

	#endregion

}
