// Plain stand-in for the OpenHardwareMonitor sensor library (OpenHardwareMonitorLib), with the
// members that 015 Sistema/Dispositivo.cs reads. It reads the CPU temperature sensors that Linux
// exposes under /sys/class/hwmon; a machine without them reports no hardware.

using System.Collections.Generic;
using System.IO;

namespace OpenHardwareMonitor.Hardware
{
    public class Computer
    {
        private const string HWMON = "/sys/class/hwmon";

        /// <summary>
        /// Names that the Linux drivers of processor sensors give their hwmon device.
        /// </summary>
        private static readonly HashSet<string> SENSORES_CPU = new HashSet<string> { "coretemp", "k10temp", "zenpower", "cpu_thermal", "soc_thermal", "cpu-thermal" };

        private IHardware[] _hardware = new IHardware[0];

        public bool CPUEnabled { get; set; }

        public IHardware[] Hardware => _hardware;

        /// <summary>
        /// Finds the processor sensor devices; with CPUEnabled false nothing is opened.
        /// </summary>
        public void Open()
        {
            var hardware = new List<IHardware>();
            if (CPUEnabled && Directory.Exists(HWMON))
            {
                foreach (string pasta in Directory.GetDirectories(HWMON))
                {
                    string arquivoNome = Path.Combine(pasta, "name");
                    if (File.Exists(arquivoNome) && SENSORES_CPU.Contains(File.ReadAllText(arquivoNome).Trim()))
                        hardware.Add(new HwmonHardware(pasta));
                }
            }
            _hardware = hardware.ToArray();
        }

        public void Close()
        {
            _hardware = new IHardware[0];
        }
    }
}
