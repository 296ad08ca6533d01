/*
 * Reads the CPU temperature on Apple Macs by running the iSMC command-line tool and parsing its
 * tabular temperature output. ExecuteiSMC slices each row of a temperature section into
 * MACISMCTemperature records, using column offsets taken from that section's header row.
 * GetCelsiusTemperature then returns the highest value in the first sensor group that has any
 * readings. The Manufacturer value "Apple" is what MACCpuTemperatureFactory looks for inside the
 * processor name when it picks this reader.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC;

[SupportedOSPlatform("MacOS")]
public class MACAppleCpuTemperature : IMACCpuTemperature
{
	#region Constants

	/// <summary>
	/// Matches ANSI escape and C1 control sequences, so the colour codes in the tool's output do
	/// not shift the column offsets measured on the header row.
	/// </summary>
	private const String REGEX_REMOVE_ANSI_ESCAPE = @"(?:\x1B[@-_]|[\x80-\x9F])[0-?]*[ -/]*[@-~]";
	#endregion

	#region Fields

	private readonly IProcessHelper _processHelper;

	#endregion

	#region Constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="MACAppleCpuTemperature"/>.
	/// </summary>
	/// <param name="processHelper">The process helper with the command line interface with the operating system.</param>
	/// <exception cref="ArgumentNullException">If parameter <paramref name="processHelper"/> is null.</exception>
	public MACAppleCpuTemperature(IProcessHelper processHelper)
	{
		ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
		_processHelper = processHelper;
	}


	#endregion

	#region Public Methods

	public String Manufacturer => "Apple";

	public Double GetCelsiusTemperature()
	{
		var result = 0.0;

		var ismcInfo = ExecuteiSMC();

		// Sensor groups are tried in priority order, so CPU-prefixed rows are used only when no
		// row starts with eACC or pACC.
		var filterByCollections = new List<Func<MACISMCTemperature, Boolean>>()
		{
			x => x.Description.StartsWith("eACC") || x.Description.StartsWith("pACC"),
			x => x.Description.StartsWith("CPU")
		};

		foreach (var filter in filterByCollections)
		{
			var resultFiltered = ismcInfo.Where(filter);
			if (resultFiltered.Any())
			{
				// With no matching row in any group, the loop never assigns here and the method
				// returns 0.0.
				result = resultFiltered.Max(x => x.Value);
				break;
			}
		}

		return result;
	}

	#endregion

	#region Non-Public Methods

	private IEnumerable<MACISMCTemperature> ExecuteiSMC()
	{
		var result = new List<MACISMCTemperature>();

		// The error text and exit code are not inspected, so only the standard output is parsed.
		_processHelper.LaunchProcess("iSMC", String.Empty, -1, out var output, out var error, out var exitCode);

		var values = output.Split('\n');

		var readTemperature = false;
		var isFirst = true;

		var indexOfKey = 0;
		var indexOfValue = 0;
		var indexOfType = 0;

		foreach (var item in values)
		{
			// A line containing "Temperature" starts a section and is not itself parsed as a row.
			if (item.Trim().Contains("Temperature"))
			{
				readTemperature = true;
			}
			else
			{
				// Only a completely empty line ends the section, because the test is made on the
				// untrimmed text.
				if (String.IsNullOrEmpty(item))
				{
					readTemperature = false;
				}

				if (readTemperature)
				{
					var value = Regex.Replace(item, REGEX_REMOVE_ANSI_ESCAPE, String.Empty).Trim();

					var splitted = value.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					if (isFirst)
					{
						// The first row read in a section is the header. Its KEY, VALUE and TYPE
						// positions become the cut points for every later row; isFirst is never
						// reset, so all later sections reuse these offsets.
						indexOfKey = value.IndexOf("KEY");
						indexOfValue = value.IndexOf("VALUE");
						indexOfType = value.IndexOf("TYPE");
						isFirst = false;
					}
					else
					{
						// For example, with KEY at 20, VALUE at 30 and TYPE at 42, characters 0–19
						// form the description, 20–29 the key, 30–41 the value and the rest the
						// type.
						var description = value.Substring(0, indexOfKey).Trim();
						var key = value.Substring(indexOfKey, indexOfValue - indexOfKey).Trim();
						var valueStr = value.Substring(indexOfValue, indexOfType - indexOfValue).Trim().Replace("°C", String.Empty);
						var type = value.Substring(indexOfType).Trim();
						var valueTemperature = Convert.ToDouble(valueStr, System.Globalization.CultureInfo.InvariantCulture);

						result.Add(new MACISMCTemperature(description, key, valueTemperature, type));

					}
				}
			}
		}

		return result;
	}

	#endregion

}
