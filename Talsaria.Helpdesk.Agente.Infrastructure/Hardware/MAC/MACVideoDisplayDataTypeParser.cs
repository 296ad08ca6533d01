using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC;

public class MACVideoDisplayDataTypeParser : IMACVideoDisplayDataTypeParser
{
    #region Private Fields

    private readonly IProcessHelper _processHelper;

    #endregion Private Fields

    #region Public Constructors

    public MACVideoDisplayDataTypeParser(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper);
        _processHelper = processHelper;
    }

    #endregion Public Constructors

    #region Public Methods

    public IEnumerable<MACVideoDisplayDataType> GetVideoCards()
    {
        List<MACVideoDisplayDataType> detectedVideoDisplays = new List<MACVideoDisplayDataType>();
        _processHelper.LaunchProcess("system_profiler", "SPDisplaysDataType", -1, out string output, out _, out _, new Dictionary<string, string> { { "LANG", "C" } });

        var splittedLines = output.Split('\n');
        MACVideoDisplayDataType? display = null;
        foreach (string line in splittedLines)
        {
            var indentSize = line.TakeWhile(c => c == ' ').Count();
            var v = line.Trim();
            // Only lines indented exactly four spaces start a new adapter; deeper headers such as
            // displays belong to it.
            if (indentSize == 4)
            {
                display = new MACVideoDisplayDataType();
                display.Name = v.TrimEnd(':');
                detectedVideoDisplays.Add(display);
            }
            if (display is not null)
            {
                if (v.StartsWith("Chipset Model: "))
                {
                    display.VideoProcessor = v.Replace("Chipset Model: ", string.Empty);
                }
                else if (v.StartsWith("VRAM"))
                {
                    string[] splits = v.Split(':');
                    if (splits.Length == 2)
                    {
                        if(ulong.TryParse(splits[1].Replace("MB", string.Empty).Trim(), out ulong parsedVRAM))
                        {
                            // VRAM reported in MB, so 1536 MB becomes 1536 × 1048576 = 1610612736
                            // bytes.
                            display.VRAM = 1048576 * parsedVRAM; // transform MB to B
                        }
                    }
                }
                else if (v.StartsWith("Vendor: "))
                {
                    display.Vendor = v.Replace("Vendor: ", string.Empty).Trim();
                }
                else if (v.StartsWith("Device ID: "))
                {
                    display.DeviceId = v.Replace("Device ID: ", string.Empty).Trim();
                }
                else if (v.StartsWith("Revision ID: "))
                {
                    display.RevisionId = v.Replace("Revision ID: ", string.Empty).Trim();
                }
                else if (v.StartsWith("Resolution: "))
                {
                    string[] splits = v.Replace("Resolution: ", string.Empty).Split(' ');
                    if (splits.Length >= 3)
                    {
                        // Keeps the first three tokens, for example "2560 x 1600 Retina" gives
                        // "2560 x 1600".
                        display.Resolution = string.Join(' ', splits.Take(3)).Trim();
                    }
                }
                else if (v.StartsWith("UI Looks like: "))
                {
                    // The refresh rate follows "@", for example "1440 x 900 @ 60.00Hz"; a
                    // decimal rate is rounded to the nearest whole number.
                    string[] splits = v.Split('@');
                    if (splits.Length == 2)
                    {
                        if(double.TryParse(splits[1].Replace("Hz", string.Empty).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double parsedCurrentRefreshRate))
                        {
                            display.CurrentRefreshRate = (uint)Math.Round(parsedCurrentRefreshRate);
                        }
                    }
                }
                else if (v.StartsWith("Framebuffer Depth: "))
                {
                    // Takes the bit count before the dash, for example "24-Bit Color (ARGB8888)"
                    // gives 24.
                    string[] splits = v.Replace("Framebuffer Depth: ", string.Empty).Split('-');
                    if (splits.Length == 2)
                    {
                        if(uint.TryParse(splits[0].Trim(), out uint parsedCurrentBitsPerPixel))
                        {
                            display.CurrentBitsPerPixel = parsedCurrentBitsPerPixel;
                        }
                    }
                }
                else if (v.StartsWith("Pixel Depth: "))
                {
                    // Built from the untrimmed line, so the count keeps its indentation before
                    // Trim; both depth lines write the same property, the later line winning.
                    string[] splits = line.Replace("Pixel Depth: ", string.Empty).Split('-');
                    if (splits.Length == 2)
                    {
                        if(uint.TryParse(splits[0].Trim(), out uint parsedCurrentBitsPerPixel))
                        {
                            display.CurrentBitsPerPixel = parsedCurrentBitsPerPixel;
                        }
                    }
                }
            }
        }
        return detectedVideoDisplays;
    }

    #endregion Public Methods
}
