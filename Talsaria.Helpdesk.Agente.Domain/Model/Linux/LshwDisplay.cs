namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// A display node of lshw. VendorId and DeviceId are compared with the glxinfo ids, and Driver
/// names the kernel module in use.
/// </summary>
public class LshwDisplay
{
    public string Product { get; set; }
    public string Vendor { get; set; }
    public string VendorId { get; set; }
    public string DeviceId { get; set; }
    public string Driver { get; set; }
    public uint? BitsPerPixel { get; set; }
}
