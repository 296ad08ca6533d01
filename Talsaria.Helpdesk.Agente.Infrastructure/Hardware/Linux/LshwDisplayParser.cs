using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux
{
    /// <summary>
    /// Splits `lshw -class display -numeric` output into one LshwDisplay per display node. The
    /// numeric ids lshw appends in brackets become the "0x"-prefixed lower-case ids glxinfo gives,
    /// e.g. "UHD Graphics 620 [8086:5917]" gives product "UHD Graphics 620" and device id "0x5917".
    /// </summary>
    public class LshwDisplayParser : ILshwDisplayParser
    {
        private static readonly Regex IdsRegex = new Regex(@"^(.*?)\s*\[([0-9A-Fa-f]+)(?::([0-9A-Fa-f]+))?\]$");

        private readonly IProcessHelper _processHelper;

        public LshwDisplayParser(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            _processHelper = processHelper;
        }

        public IEnumerable<LshwDisplay> ParseLshwDisplay()
        {
            var displays = new List<LshwDisplay>();
            // LANG=C keeps the field labels in English so the prefix checks below match.
            var env = new Dictionary<string, string>
            {
               { "LANG", "C" }
            };
            _processHelper.LaunchProcess("lshw", "-class display -numeric", -1, out string result, out _, out _, env);

            LshwDisplay current = null;
            foreach (var rawLine in result.Split('\n', StringSplitOptions.RemoveEmptyEntries))
            {
                var line = rawLine.Trim();

                // Every "*-" node header closes the one before; only display nodes open a new one.
                if (line.StartsWith("*-"))
                {
                    current = line.StartsWith("*-display") ? new LshwDisplay() : null;
                    if (current != null)
                    {
                        displays.Add(current);
                    }
                    continue;
                }

                if (current == null)
                {
                    continue;
                }

                if (line.StartsWith("product:"))
                {
                    var (name, _, deviceId) = SplitIds(line.Replace("product:", string.Empty).Trim());
                    current.Product = name;
                    current.DeviceId = deviceId;
                }
                else if (line.StartsWith("vendor:"))
                {
                    var (name, vendorId, _) = SplitIds(line.Replace("vendor:", string.Empty).Trim());
                    current.Vendor = name;
                    current.VendorId = vendorId;
                }
                else if (line.StartsWith("configuration:"))
                {
                    // "configuration: depth=32 driver=i915 latency=0"
                    var settings = line.Replace("configuration:", string.Empty)
                                       .Split(' ', StringSplitOptions.RemoveEmptyEntries)
                                       .Select(x => x.Split('=', 2))
                                       .Where(x => x.Length == 2)
                                       .GroupBy(x => x[0])
                                       .ToDictionary(x => x.Key, x => x.First()[1]);

                    if (settings.TryGetValue("driver", out var driver))
                    {
                        current.Driver = driver;
                    }
                    if (settings.TryGetValue("depth", out var depth) && uint.TryParse(depth, out var bitsPerPixel))
                    {
                        current.BitsPerPixel = bitsPerPixel;
                    }
                }
            }

            return displays;
        }

        /// <summary>
        /// A vendor carries one id ("[8086]"), a product the vendor's and its own ("[8086:5917]");
        /// the last one given is the device id. Text without ids is returned whole.
        /// </summary>
        private static (string Name, string VendorId, string DeviceId) SplitIds(string value)
        {
            var match = IdsRegex.Match(value);
            if (!match.Success)
            {
                return (value, null, null);
            }

            var vendorId = "0x" + match.Groups[2].Value.ToLower();
            var deviceId = match.Groups[3].Success ? "0x" + match.Groups[3].Value.ToLower() : null;
            return (match.Groups[1].Value, vendorId, deviceId);
        }
    }
}
