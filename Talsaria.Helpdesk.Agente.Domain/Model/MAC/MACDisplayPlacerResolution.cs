namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// One mode listed by displayplacer: resolution ("1920x1080"), refresh rate in Hz and color depth.
/// </summary>
public class MACDisplayPlacerResolution
{
    public MACDisplayPlacerResolution(string resolution, uint refreshRate, uint colorDepth)
    {
        Resolution = resolution;
        RefreshRate = refreshRate;
        ColorDepth = colorDepth;
    }

    public string Resolution { get; }
    public uint RefreshRate { get; }
    public uint ColorDepth { get; }
}
