// Plain stand-in for the OpenHardwareMonitor sensor library (OpenHardwareMonitorLib), with the
// members that 015 Sistema/Dispositivo.cs reads. It reads the CPU temperature sensors that Linux
// exposes under /sys/class/hwmon; a machine without them reports no hardware.

using System.IO;
using System.Linq;

namespace OpenHardwareMonitor.Hardware
{
    /// <summary>
    /// One /sys/class/hwmon/hwmonN device with its temperature inputs.
    /// </summary>
    internal class HwmonHardware : IHardware
    {
        private readonly HwmonSensor[] _sensores;

        public HwmonHardware(string pasta)
        {
            _sensores = Directory.GetFiles(pasta, "temp*_input").OrderBy(x => x).Select(x => new HwmonSensor(x)).ToArray();
        }

        public ISensor[] Sensors => _sensores.Cast<ISensor>().ToArray();

        public void Update()
        {
            foreach (var sensor in _sensores)
                sensor.Ler();
        }
    }
}
