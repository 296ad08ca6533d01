using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// One row of "systemctl list-units": the unit name, its three states, the description and the
/// unit file path (empty when the unit has no fragment file).
/// </summary>
public class SystemctlInfo
{
    public SystemctlInfo(string unit, SystemctlLoadedState load, SystemctlActiveState active, SystemctlSubState sub, string description, string path)
    {
        Unit = unit;
        Load = load;
        Active = active;
        Sub = sub;
        Description = description;
        Path = path;
    }

    public string Unit { get; }
    public SystemctlLoadedState Load { get; }
    public SystemctlActiveState Active { get; }
    public SystemctlSubState Sub { get; }
    public string Description { get; }
    public string Path { get; }
}
