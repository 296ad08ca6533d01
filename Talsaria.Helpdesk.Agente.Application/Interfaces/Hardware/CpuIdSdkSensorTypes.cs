namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware
{
    /// <summary>
    /// Sensor classes that ICPUIDSDK takes as _sensor_class.
    /// </summary>
    public enum CpuIdSdkSensorTypes
    {
        Temperature = 0x2000
    }
}
