namespace Talsaria.Helpdesk.Agente.Domain.Enums;

/// <summary>
/// .NET Framework versions by the lowest "Release" value that the registry key
/// NET Framework Setup\NDP\v4\Full holds for each.
/// </summary>
public enum DotNetRelease
{
    NET45 = 378389,
    NET451 = 378675,
    NET452 = 379893,
    NET46 = 393295,
    NET461 = 394254,
    NET462 = 394802,
    NET47 = 460798,
    NET471 = 461308,
    NET472 = 461808,
    NET48 = 528040,
    NET481 = 533320
}
