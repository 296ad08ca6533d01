using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC;

[SupportedOSPlatform("MacOS")]
public class MACCpuTemperatureFactory : IMACCpuTemperatureFactory
{
	#region Fields

	private readonly IEnumerable<IMACCpuTemperature> _cpuTemperatures;
	#endregion
	#region Constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="MACCpuTemperatureFactory"/>.
	/// </summary>
	/// <param name="cpuTemperatures">A list of processor temperature readers.</param>
	/// <exception cref="ArgumentNullException">If parameter <paramref name="cpuTemperatures"/> is null.</exception>
	public MACCpuTemperatureFactory(IEnumerable<IMACCpuTemperature> cpuTemperatures)
	{
		ArgumentNullException.ThrowIfNull(cpuTemperatures, nameof(cpuTemperatures));
		_cpuTemperatures = cpuTemperatures;
	}
	#endregion

	#region Public Methods

	/// <summary>
	/// Returns the first registered reader whose Manufacturer appears in the processor name.
	/// Registration order decides ties, and the result is null when none match. The match is
	/// case-sensitive, and a null processor name throws.
	/// </summary>
	public IMACCpuTemperature GetTemperatureInfo(String processorName)
	{
		return _cpuTemperatures.FirstOrDefault(x => processorName.Contains(x.Manufacturer));
	}

	#endregion

}
