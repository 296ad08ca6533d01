using System.Collections.Generic;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// A USB device of system_profiler SPUSBDataType, with its volumes and the devices attached to it.
/// VendorId holds the vendor name taken from the "Vendor ID" line.
/// </summary>
public class MACUSBDevice
{
    private readonly List<MACUSBVolumeInfo> _volumes = new List<MACUSBVolumeInfo>();
    private readonly List<MACUSBDevice> _subDevices = new List<MACUSBDevice>();

    public string DeviceName { get; set; }
    public string VendorId { get; set; }
    public string SerialNumber { get; set; }
    public string Manufacturer { get; set; }
    public string Version { get; set; }
    public bool IsRemovable { get; set; }
    public IEnumerable<MACUSBVolumeInfo> Volumes => _volumes;
    public IEnumerable<MACUSBDevice> SubDevices => _subDevices;

    public void AddVolume(MACUSBVolumeInfo volume)
    {
        _volumes.Add(volume);
    }

    public void AddSubDevice(MACUSBDevice device)
    {
        _subDevices.Add(device);
    }

    /// <summary>
    /// This device followed by every device below it, depth first.
    /// </summary>
    public IEnumerable<MACUSBDevice> FlattenDeviceList()
    {
        return new[] { this }.Concat(_subDevices.SelectMany(x => x.FlattenDeviceList()));
    }
}
