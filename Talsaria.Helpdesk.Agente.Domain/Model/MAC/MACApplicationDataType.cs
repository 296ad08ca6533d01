using System;

namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// One application of system_profiler SPApplicationsDataType; fields missing from the output stay
/// unset.
/// </summary>
public class MACApplicationDataType
{
    public string Name { get; set; }
    public string Version { get; set; }
    public string ObtainedFrom { get; set; }
    public DateTime? LastModified { get; set; }
    public string Kind { get; set; }
    public string Location { get; set; }
    public string SignedBy { get; set; }
}
