/*
 * Runs lspci -v and extracts, for each VGA compatible controller, a cleaned device name and the
 * sizes of its prefetchable memory regions. Parsing works line by line as a small state machine: a
 * VGA header line opens a device block, a blank line closes it, and inside a block each
 * prefetchable Memory line adds one LspciVideoDevice. ConvertMemoryToBytes turns lspci's suffixed
 * sizes into bytes.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware
{
    public class LspciVideoParser : ILspciVideoParser
    {
        /// <summary>
        /// For "00:02.0 VGA compatible controller: X (rev 06)" the group captures "X (rev 06)"; the
        /// prog-if and rev patterns then strip those parentheticals.
        /// </summary>
        private const string REGEX_VGA = @"[0-9a-fA-F]{2}:[0-9a-fA-F]{2}\.[0-9a-fA-F] VGA compatible controller: (.*)";
        private const string REGEX_PROGIF = @"\(prog-if .*?\)";
        private const string REGEX_REV = @"\(rev .*?\)";
        /// <summary>
        /// Only matches regions marked ", prefetchable)", so non-prefetchable regions are ignored;
        /// the group captures a size such as 256M.
        /// </summary>
        private const string REGEX_MEMORY = @"Memory at .* \(.*, prefetchable\) \[size=(.*)\]";

        private readonly IProcessHelper _processHelper;

        public LspciVideoParser(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper);
            _processHelper = processHelper;
        }

        public IEnumerable<Domain.Model.Linux.LspciVideoDevice> ListVideoDevices()
        {
            var isVgaDevice = false;
            string? vgaName = null;
            var devices = new List<Domain.Model.Linux.LspciVideoDevice>();
            // LANG=C keeps lspci output untranslated, so the English text the patterns look for
            // appears.
            var environment = new Dictionary<string, string> { { "LANG", "C" } };
            _processHelper.LaunchProcess("lspci", "-v", -1, out string output, out string error, out int exitCode, environment);
            var lines = output.Split('\n');

            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                // A blank line separates devices in lspci -v output, so it closes the current VGA
                // block.
                if (string.IsNullOrEmpty(line))
                    isVgaDevice = false;
                else if (line.Contains("VGA compatible controller"))
                {
                    var regExVga = new Regex(REGEX_VGA);
                    var match = regExVga.Match(line);
                    if (match.Success && match.Groups.Count > 1)
                    {
                        vgaName = match.Groups[1].Value;
                        vgaName = Regex.Replace(vgaName, REGEX_PROGIF, string.Empty);
                        vgaName = Regex.Replace(vgaName, REGEX_REV, string.Empty).Trim();
                        isVgaDevice = true;
                    }
                }
                else if (isVgaDevice)
                {
                    var regExMemory = new Regex(REGEX_MEMORY);
                    var match = regExMemory.Match(line);
                    if (match.Success && match.Groups.Count > 1)
                    {
                        var memory = match.Groups[1].Value;
                        var sizeInBytes = ConvertMemoryToBytes(memory);
                        // A controller with several prefetchable regions yields one entry per
                        // region, all with the same name.
                        devices.Add(new Domain.Model.Linux.LspciVideoDevice(vgaName, sizeInBytes));
                    }
                }
            }
            return devices;
        }

        /// <summary>
        /// A trailing K, M, G or T selects the power of 1024: index 0 to 3 gives 1024^1 to 1024^4,
        /// and no suffix gives index -1 and a factor of 1. For "256M", index 1 gives 256 × 1024² =
        /// 268435456 bytes.
        /// </summary>
        private ulong ConvertMemoryToBytes(string memory)
        {
            char[] chars = { 'K', 'M', 'G', 'T' };
            var lastChar = memory.Last();
            var unitIndex = Array.FindIndex(chars, x => x == lastChar);
            if (unitIndex > -1)
                memory = memory.Remove(memory.Length - 1);

            var numberFormatInfo = new NumberFormatInfo()
            {
                CurrencyDecimalSeparator = "."
            };
            // The parse result is not checked, so unparsable text leaves the value at 0 and the
            // method returns 0.
            double.TryParse(memory, NumberStyles.Any, numberFormatInfo, out double memoryInMegas);
            return (ulong)(memoryInMegas * Math.Pow(1024, unitIndex + 1));
        }
    }
}
