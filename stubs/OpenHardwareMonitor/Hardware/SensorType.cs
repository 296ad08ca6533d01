// Plain stand-in for the OpenHardwareMonitor sensor library (OpenHardwareMonitorLib), with the
// members that 015 Sistema/Dispositivo.cs reads. It reads the CPU temperature sensors that Linux
// exposes under /sys/class/hwmon; a machine without them reports no hardware.

namespace OpenHardwareMonitor.Hardware
{
    public enum SensorType
    {
        Temperature
    }
}
