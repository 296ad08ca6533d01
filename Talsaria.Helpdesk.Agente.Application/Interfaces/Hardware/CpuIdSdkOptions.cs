namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware
{
    /// <summary>
    /// Configuration flags that ICPUIDSDK.Init2 takes as _config_flag.
    /// </summary>
    public enum CpuIdSdkOptions : uint
    {
        /// <summary>
        /// Every way the SDK has of reading temperatures.
        /// </summary>
        TemperatureOptionsAll = 0x7FFFFFFF
    }
}
