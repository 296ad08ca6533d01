using System.Collections.Generic;
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// A USB device from lsusb with the class code of each of its interfaces.
/// </summary>
public class LsusbInformation
{
    public LsusbInformation(string vendor, string name, IEnumerable<USBClassCodes> interfaceTypes)
    {
        Vendor = vendor;
        Name = name;
        InterfaceTypes = interfaceTypes ?? new List<USBClassCodes>();
    }

    public string Vendor { get; }
    public string Name { get; }
    public IEnumerable<USBClassCodes> InterfaceTypes { get; }
}
