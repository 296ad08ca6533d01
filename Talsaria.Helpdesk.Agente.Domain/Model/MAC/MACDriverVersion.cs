using System;

namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// The kernel extension of system_profiler SPExtensionsDataType that drives a device.
/// </summary>
public class MACDriverVersion
{
    public string DriverName { get; set; }
    public string DriverVersion { get; set; }
    public DateTime? DriverDate { get; set; }
    public string Location { get; set; }
}
