using System.Collections.Generic;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Domain.Model.Linux;

/// <summary>
/// One xrandr screen: its name, the current resolution ("1920 x 1080") and every mode listed.
/// It also travels as JSON through the display pipe, so the constructor parameters carry the
/// property names.
/// </summary>
public class XRandrDisplayInfo
{
    public XRandrDisplayInfo(string displayName, string currentResolution, IEnumerable<XrandrDisplayInfoResolution> resolutions)
    {
        DisplayName = displayName;
        CurrentResolution = currentResolution;
        Resolutions = resolutions ?? Enumerable.Empty<XrandrDisplayInfoResolution>();
    }

    public string DisplayName { get; }
    public string CurrentResolution { get; }
    public IEnumerable<XrandrDisplayInfoResolution> Resolutions { get; }

    /// <summary>
    /// Highest rate among the modes; 0 when no mode was listed.
    /// </summary>
    public float GetMaxRefreshRate()
    {
        return Resolutions.Select(x => x.RefreshRate).DefaultIfEmpty(0).Max();
    }

    /// <summary>
    /// Lowest rate among the modes; 0 when no mode was listed.
    /// </summary>
    public float GetMinRefreshRate()
    {
        return Resolutions.Select(x => x.RefreshRate).DefaultIfEmpty(0).Min();
    }

    /// <summary>
    /// Rate of the first mode whose resolution is the current one; 0 when none matches.
    /// </summary>
    public float GetCurrentRefreshRate()
    {
        return Resolutions.FirstOrDefault(x => x.Resolution == CurrentResolution)?.RefreshRate ?? 0;
    }
}
