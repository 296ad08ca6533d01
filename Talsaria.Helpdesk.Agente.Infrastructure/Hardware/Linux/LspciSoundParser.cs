/*
 * Lists sound devices by scanning lspci -nnv output, which carries bracketed numeric class and ID
 * codes. Each line is tested against two patterns, one for the "Audio device" class and one for
 * the "Multimedia audio controller" class, and the text after the class label becomes the device
 * name. When that name holds an "[xxxx:xxxx]" ID pair, the pair is removed from the name. The
 * first half of the pair is looked up in pci.ids through IVendorFileParser to get the vendor.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux
{
    public class LspciSoundParser : ILspciSoundParser
    {
        /// <summary>
        /// The greedy ".*" makes this capture the last bracketed hex pair in the name, without the
        /// brackets.
        /// </summary>
        private const string REGEX_VENDOR = ".*\\[([0-9a-f]{4}:[0-9a-f]{4})\\]";
        /// <summary>
        /// Both class patterns expect the four-hex-digit class code in brackets after the label and
        /// capture everything after ": ".
        /// </summary>
        private const string REGEX_AUDIO_DEVICE = ".* Audio device \\[[0-9a-f]{4}\\]: (.*)";
        private const string REGEX_MULTIMEDIA_AUDIO_CONTROLLER = ".* Multimedia audio controller \\[[0-9a-f]{4}\\]: (.*)";

        private readonly IProcessHelper _processHelper;
        private readonly IVendorFileParser _vendorFileParser;

        public LspciSoundParser(IProcessHelper processHelper, IVendorFileParser vendorFileParser)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            ArgumentNullException.ThrowIfNull(vendorFileParser, nameof(vendorFileParser));

            _processHelper = processHelper;
            _vendorFileParser = vendorFileParser;
        }

        public IEnumerable<SoundDevice> ListSoundDevices()
        {
            var regEx = new[] { new Regex(REGEX_AUDIO_DEVICE), new Regex(REGEX_MULTIMEDIA_AUDIO_CONTROLLER) };
            var env = new Dictionary<string, string>
            {
               { "LANG", "en_US.UTF-8" }
            };

            _processHelper.LaunchProcess("lspci", "-nnv", -1, out string lspciResult, out _, out _, env);
            var lines = lspciResult.Split('\n');
            var soundDevices = new List<SoundDevice>();
            foreach (var line in lines)
            {
                foreach (var regex in regEx)
                {
                    var audioDevice = regex.Match(line);
                    if (audioDevice.Success && audioDevice.Groups.Count > 1)
                    {
                        var vendorRegex = new Regex(REGEX_VENDOR);
                        var name = audioDevice.Groups[1].Value;
                        var vendor = string.Empty;
                        var vendorIdMatch = vendorRegex.Match(name);
                        // For example, the name "Device X [abcd:1234] (rev 01)" gives vendorId
                        // "abcd:1234", vendorOnly "abcd" and the cleaned name "Device X (rev 01)".
                        // If there is no pair, the name stays as it is and the vendor stays empty.
                        if (vendorIdMatch.Success && vendorIdMatch.Groups.Count > 1)
                        {
                            var vendorId = vendorIdMatch.Groups[1].Value;
                            var vendorOnly = vendorId.Split(':')[0];
                            // The trailing space is part of the removed text. A pair that ends the
                            // line, with no space after it, stays in the name.
                            name = name.Replace($"[{vendorId}] ", string.Empty);                            
                            vendor = _vendorFileParser.GetVendor("pci.ids", vendorOnly);
                        }                        
                        var soundDevice = new SoundDevice(name, vendor);
                        soundDevices.Add(soundDevice);
                        // The break stops after the first pattern that matches, so each line adds
                        // at most one device.
                        break;
                    }
                }
            }

            return soundDevices;
        }
    }
}
