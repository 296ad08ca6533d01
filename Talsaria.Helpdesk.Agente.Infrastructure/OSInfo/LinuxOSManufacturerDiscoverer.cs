/*
 * Maps a Linux OS description to a vendor name by case-insensitive substring matching, falling
 * back to a localized unknown message.
 */
using System;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Resources = Talsaria.Helpdesk.Agente.Linguagem.Resources;

namespace Talsaria.Helpdesk.Agente.Infrastructure.OSInfo
{
    public class LinuxOSManufacturerDiscoverer : ILinuxOSManufacturerDiscoverer
    {
        public string GetOSManufacturer(string osDescription)
        {
            // A null description becomes empty and ends at the unknown message.
            osDescription = osDescription?.ToLower()?.Trim() ?? string.Empty;

            // Checked first, so this match wins when a description contains both substrings.
            if (osDescription.Contains("ubuntu"))
            {
                return "Canonical";
            }

            if (osDescription.Contains("suse"))
            {
                return "Novell";
            }

            return Resources.MSG_UNKNOWN;
        }
    }
}
