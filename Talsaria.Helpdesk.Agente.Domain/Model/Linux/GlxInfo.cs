namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// One display of glxinfo output. Ids keep the "0x" form in lower case and the video memory keeps
/// its text, e.g. "2048MB". It also travels as JSON through the display pipe, so the constructor
/// parameters carry the property names.
/// </summary>
public class GlxInfo
{
    public GlxInfo(string display, string screen, string vendor, string vendorId, string device, string deviceId, string version, string videoMemory)
    {
        Display = display;
        Screen = screen;
        Vendor = vendor;
        VendorId = vendorId;
        Device = device;
        DeviceId = deviceId;
        Version = version;
        VideoMemory = videoMemory;
    }

    public string Display { get; }
    public string Screen { get; }
    public string Vendor { get; }
    public string VendorId { get; }
    public string Device { get; }
    public string DeviceId { get; }
    public string Version { get; }
    public string VideoMemory { get; }
}
