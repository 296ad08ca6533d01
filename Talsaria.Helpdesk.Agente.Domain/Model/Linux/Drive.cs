namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// A disk, cdrom or namespace node of lshw. Names holds its logical names (e.g. /dev/sda) and
/// Capabilities the raw capability text, e.g. "removable audio".
/// </summary>
public class Drive
{
    public string Caption { get; set; }
    public string Model { get; set; }
    public string Vendor { get; set; }
    public string Description { get; set; }
    public string[] Names { get; set; }
    public string Capabilities { get; set; }
    public string Serial { get; set; }
}
