/*
 * Lists USB devices by walking the verbose output of lsusb -v line by line. Each "Device
 * Descriptor:" line starts a new device and flushes the previous one. The vendor ID and name, the
 * product name and the interface class codes are collected in locals between those lines. When
 * lsusb prints no vendor name, TryGetVendor looks the hex ID up in usb.ids. The device still open
 * when the loop ends is flushed after it.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux
{
    public class LsusbParser : ILsusbParser
    {
        private readonly IProcessHelper _processHelper;
        private readonly IVendorFileParser _vendorFileParser;

        public LsusbParser(IProcessHelper processHelper, IVendorFileParser vendorFileParser)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            ArgumentNullException.ThrowIfNull(vendorFileParser, nameof(vendorFileParser));

            _processHelper = processHelper;
            _vendorFileParser = vendorFileParser;
        }

        public IEnumerable<LsusbInformation> ListUSBDevices()
        {
            var env = new Dictionary<string, string>
            {
                { "LANG", "en_US.UTF-8" }
            };
            _processHelper.LaunchProcess("lsusb", "-v", -1, out string lsusbResult, out _, out _, env);
            var lines = lsusbResult.Split('\n');
            // These locals hold the device currently being read. They are reset at each descriptor
            // header. The class-code list exists only once the first header has been seen.
            string idVendor = null;
            string vendor = null;
            string productName = null;
            List<USBClassCodes> usbClassCodes = null;
            LsusbInformation usbInfo;
            var infos = new List<LsusbInformation>();
            foreach (var line in lines)
            {
                var lineTrim = line.Trim();
                if (lineTrim.StartsWith("Device Descriptor:"))
                {
                    // A device with no product name is dropped rather than emitted.
                    if (!string.IsNullOrEmpty(productName))
                    {
                        vendor = TryGetVendor(idVendor, vendor);
                        usbInfo = new(vendor, productName, usbClassCodes);
                        infos.Add(usbInfo);
                    }

                    productName = null;
                    idVendor = null;
                    vendor = null;
                    // A fresh list is created so that the list handed to the previous entry is not
                    // appended to.
                    usbClassCodes = new List<USBClassCodes>() { };
                    continue;
                }

                if (lineTrim.StartsWith("idVendor"))
                {
                    (_, idVendor, vendor) = DecodeLine(lineTrim);
                    // For example, "idVendor 0xabcd Some Vendor" decodes to the ID "0xabcd" and
                    // the vendor "Some Vendor". The ID becomes "abcd" so that it matches the
                    // bare-hex line prefixes that VendorFileParser searches.
                    idVendor = idVendor.Replace("0x", string.Empty);
                    continue;
                }

                // The first non-empty product name wins. For example, "idProduct 0x0002" with no
                // text leaves the name empty, so a later "iProduct 2 Some Hub" sets it to "Some
                // Hub".
                if (lineTrim.StartsWith("idProduct") || lineTrim.StartsWith("iProduct"))
                {
                    if (string.IsNullOrEmpty(productName))
                    {
                        (_, _, productName) = DecodeLine(lineTrim);
                        continue;
                    }
                }

                if (lineTrim.StartsWith("bInterfaceClass"))
                {
                    // The second token is the numeric class, as in "bInterfaceClass 9 Hub", and
                    // Enum.TryParse accepts numeric strings. If parsing fails, the enum's default
                    // value is still added.
                    var classStr = DecodeLine(line).Item2;
                    Enum.TryParse(classStr, out USBClassCodes code);
                    usbClassCodes.Add(code);
                }
            }

            // The last device has no descriptor header after it, so it is flushed here.
            if (!string.IsNullOrEmpty(productName))
            {
                vendor = TryGetVendor(idVendor, vendor);
                usbInfo = new(vendor, productName, usbClassCodes);
                infos.Add(usbInfo);
            }

            return infos;
        }

        /// <summary>
        /// The usb.ids lookup runs only when lsusb gave no vendor text. A null or empty idVendor
        /// makes GetVendor return an empty string.
        /// </summary>
        private string TryGetVendor(string idVendor, string vendor)
        {
            if (string.IsNullOrEmpty(vendor))
            {
                vendor = _vendorFileParser.GetVendor("usb.ids", idVendor);
            }

            return vendor;
        }

        /// <summary>
        /// Splits on runs of spaces and returns the first token, the second token, and the rest
        /// rejoined with single spaces. Missing parts come back as empty strings, for example
        /// "iProduct 0" gives ("iProduct", "0", "").
        /// </summary>
        private (string, string, string) DecodeLine(string line)
        {
            line = line.Trim();
            var lineInfo = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var strType = lineInfo.Length > 0 ? lineInfo[0] : string.Empty;
            var idProduct = lineInfo.Length > 1 ? lineInfo[1] : string.Empty;
            var product = lineInfo.Length > 2 ? string.Join(' ', lineInfo.Skip(2)) : string.Empty;
            return (strType, idProduct, product);
        }
    }
}
