namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// One xrandr mode: the resolution written as "1920 x 1080" and its refresh rate in Hz.
/// </summary>
public class XrandrDisplayInfoResolution
{
    public XrandrDisplayInfoResolution(string resolution, float refreshRate)
    {
        Resolution = resolution;
        RefreshRate = refreshRate;
    }

    public string Resolution { get; }
    public float RefreshRate { get; }
}
