/*
 * Lists the cameras reported by "system_profiler SPCameraDataType", with English labels forced
 * through LANG=C. It follows the same scheme as the audio parser. It skips two header lines and
 * opens a camera at a line ending in a colon. It records the Model ID and Unique ID lines, and
 * adds the camera after two blank lines.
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
public class MACCameraDataTypeParser : IMACCameraDataTypeParser
{
	#region Constants

	/// <summary>
	/// Total headers supported for parsing
	/// </summary>
	private const Int32 TOTAL_HEADERS = 2;

	/// <summary>
	/// Expected blank lines on new device
	/// </summary>
	private const Int32 EXPECTED_BLANK_LINES_ON_NEW_DEVICE = 2;
	#endregion

	#region Fields

	private readonly IProcessHelper _processHelper;
	#endregion
	#region Constructors

	public MACCameraDataTypeParser(IProcessHelper processHelper)
	{
		ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));

		_processHelper = processHelper;
	}
	#endregion

	#region Public Methods

	public IEnumerable<MACCameraDataType> GetCameraDevices()
	{
		var result = new List<MACCameraDataType>();

		_processHelper.LaunchProcess("system_profiler", "SPCameraDataType", -1, out var output, out var error, out var exitCode, new Dictionary<string, string> { { "LANG", "C" } });
		// Only two header lines are skipped here. Trimming drops the indentation, so labels are
		// matched from their first character.
		var splittedOutput = output.Split('\n').Skip(TOTAL_HEADERS).Select(x => x.Trim());

		Int32 numberOfBlankLines = 0;
		bool readCameraDevice = false;
		MACCameraDataType camera = null;

		foreach (var value in splittedOutput)
		{
			// A name line is accepted only while no camera is open. This keeps property lines that
			// end in a colon from starting a new camera.
			if (!readCameraDevice && value.EndsWith(":"))
			{
				readCameraDevice = true;
				camera = new MACCameraDataType();
				camera.DeviceName = value.Replace(":", String.Empty);
			}

			if (camera != null)
			{
				if (String.IsNullOrEmpty(value))
				{
					// The blank-line count carries across non-blank lines and resets only when a
					// camera is added. A camera without two blank lines after it is not returned.
					if ((++numberOfBlankLines) == EXPECTED_BLANK_LINES_ON_NEW_DEVICE)
					{
						readCameraDevice = false;
						result.Add(camera);
						numberOfBlankLines = 0;
					}
				}
				else
				{
					// Each label is removed along with the surrounding whitespace, so "Model ID:
					// XYZ" yields "XYZ".
					if (value.StartsWith("Model ID:"))
					{
						camera.ModelId = value.Replace("Model ID:", String.Empty).Trim();
					}
					else if (value.StartsWith("Unique ID:"))
					{
						camera.UniqueId = value.Replace("Unique ID:", String.Empty).Trim();
					}
				}
			}
		}

		return result;
	}

	#endregion

}
