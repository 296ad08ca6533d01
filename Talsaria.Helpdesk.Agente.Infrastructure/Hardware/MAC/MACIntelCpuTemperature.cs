/*
 * Reads the Intel CPU die temperature in Celsius by taking one SMC sample with powermetrics. It
 * finds the "CPU die temperature" line and parses the number that comes first after the label.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using System.Globalization;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC
{
    [SupportedOSPlatform("MacOS")]
    public class MACIntelCpuTemperature : IMACCpuTemperature
    {
        private readonly IProcessHelper _processHelper;

        public MACIntelCpuTemperature(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            this._processHelper = processHelper;
        }

        public string Manufacturer => "Intel";

        public double GetCelsiusTemperature()
        {
            // Stays 0 when the output has no temperature line.
            var temperature = 0d;
            // "-n 1" asks for a single sample; no environment overrides are passed, and stderr and
            // the exit code are discarded.
            this._processHelper.LaunchProcess("powermetrics", "--samplers smc -n 1", -1, out var output, out var _, out var _, default!, default!);
            var temperatureString = output.Split("\n", StringSplitOptions.RemoveEmptyEntries).Where(x => x.StartsWith("CPU die temperature: ")).FirstOrDefault();

            if(temperatureString is not null)
            {
                temperatureString = temperatureString.Replace("CPU die temperature: ", string.Empty).Trim();
                // For "52.31 C" the first token "52.31" parses as 52.31. The invariant culture
                // makes '.' the decimal separator whatever the machine's locale.
                temperature = Convert.ToDouble(temperatureString.Split(' ')[0], CultureInfo.InvariantCulture);
            }            
            
            return temperature;
        }
    }
}
