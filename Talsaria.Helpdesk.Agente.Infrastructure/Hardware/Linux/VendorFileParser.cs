/*
 * Looks up a vendor name in a text ID file such as pci.ids or usb.ids. It reads the file line by
 * line through the injected file system and stops at the first line that starts with the given ID,
 * ignoring case. The words after the first token on that line are rejoined with single spaces and
 * returned. An empty ID returns an empty string without opening the file.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO.Abstractions;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux
{
    public class VendorFileParser : IVendorFileParser
    {
        private readonly IFileSystem _fileSystem;

        public VendorFileParser(IFileSystem fileSystem)
        {
            ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));

            _fileSystem = fileSystem;
        }

        public string GetVendor(string file, string id)
        {
            var result = string.Empty;
            var line = null as string;

            if (string.IsNullOrEmpty(id))
            {
                return result;
            }

            using (var stream = _fileSystem.File.OpenText(file))
            {
                while ((line = stream.ReadLine()) != null)
                {
                    // This is a prefix match, so a shorter ID also matches a longer key that
                    // begins with it, and the first such line in the file is used.
                    if (line.ToLower().StartsWith(id.ToLower()))
                    {
                        var lineInfo = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        // A matching line that holds only the ID ends the search and returns an
                        // empty string.
                        if (lineInfo.Length <= 1)
                        {
                            break;
                        }

                        // Only spaces are separators, and runs of them collapse. For example,
                        // "abcd  Some Vendor Inc" gives "Some Vendor Inc".
                        result = string.Join(' ', lineInfo.Skip(1));
                        break;
                    }
                }
            }

            return result;
        }
    }
}
