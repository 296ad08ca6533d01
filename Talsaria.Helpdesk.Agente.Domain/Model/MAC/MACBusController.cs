using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// A USB bus of system_profiler SPUSBDataType with the devices attached directly to it; devices
/// behind a hub hang from their parent device.
/// </summary>
public class MACBusController
{
    private readonly List<MACUSBDevice> _devices = new List<MACUSBDevice>();

    public string HostControllerDriver { get; set; }
    public IEnumerable<MACUSBDevice> Devices => _devices;

    public void AddDevice(MACUSBDevice device)
    {
        _devices.Add(device);
    }
}
