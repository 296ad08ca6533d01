using System.Collections.Generic;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Domain.Model;

/// <summary>
/// SMART source with one reading per attribute id; it fails when any attribute is not OK.
/// </summary>
public class SmartAttributes : ISmartAttributes
{
    public Dictionary<int, Smart> Attributes { get; set; } = new Dictionary<int, Smart>();

    public bool HasFailure() => Attributes.Values.Any(x => !x.IsOK);
}
