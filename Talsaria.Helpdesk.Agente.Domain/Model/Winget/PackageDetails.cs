namespace Talsaria.Helpdesk.Agente.Domain.Model.Winget;

/// <summary>
/// One package row of winget output. A search fills Correspondence (the "Match" column); an
/// upgrade listing fills Available, the version that would be installed.
/// </summary>
public class PackageDetails
{
    public string Name { get; set; }
    public string Id { get; set; }
    public string Version { get; set; }
    public string Available { get; set; }
    public string Correspondence { get; set; }
    public string Source { get; set; }
}
