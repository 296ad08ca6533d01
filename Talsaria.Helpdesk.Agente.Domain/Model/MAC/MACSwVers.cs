namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// The system name, version and build reported by sw_vers.
/// </summary>
public class MACSwVers
{
    public MACSwVers(string productName, string productVersion, string buildVersion)
    {
        ProductName = productName;
        ProductVersion = productVersion;
        BuildVersion = buildVersion;
    }

    public string ProductName { get; }
    public string ProductVersion { get; }
    public string BuildVersion { get; }
}
