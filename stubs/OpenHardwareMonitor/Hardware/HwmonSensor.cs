// Plain stand-in for the OpenHardwareMonitor sensor library (OpenHardwareMonitorLib), with the
// members that 015 Sistema/Dispositivo.cs reads. It reads the CPU temperature sensors that Linux
// exposes under /sys/class/hwmon; a machine without them reports no hardware.

using System.Globalization;
using System.IO;

namespace OpenHardwareMonitor.Hardware
{
    /// <summary>
    /// One tempN_input file, in millidegrees Celsius.
    /// </summary>
    internal class HwmonSensor : ISensor
    {
        private readonly string _arquivo;

        public HwmonSensor(string arquivo)
        {
            _arquivo = arquivo;
        }

        public SensorType SensorType => SensorType.Temperature;

        public float? Value { get; private set; }

        public void Ler()
        {
            try
            {
                Value = int.Parse(File.ReadAllText(_arquivo).Trim(), CultureInfo.InvariantCulture) / 1000f;
            }
            catch (IOException)
            {
                Value = null;
            }
            catch (System.FormatException)
            {
                Value = null;
            }
        }
    }
}
