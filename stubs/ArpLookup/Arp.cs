// Replacement of the ArpLookup package (not served on NuGet), written from its caller in 004
// (LinuxArpRequest): looks an IPv4 address up in the kernel's ARP table, /proc/net/arp on Linux.
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace ArpLookup;

public static class Arp
{
    private const string ArpTablePath = "/proc/net/arp";

    /// <summary>
    /// True where the system's ARP table can be read.
    /// </summary>
    private static bool IsSupported => File.Exists(ArpTablePath);

    /// <summary>
    /// The hardware address the ARP table holds for the IPv4 address, or null when it has no entry.
    /// An incomplete entry gives the all-zero address the table shows. Throws
    /// PlatformNotSupportedException where there is no ARP table to read.
    /// </summary>
    public static PhysicalAddress Lookup(IPAddress ip)
    {
        ArgumentNullException.ThrowIfNull(ip);
        if (ip.AddressFamily != AddressFamily.InterNetwork)
        {
            throw new ArgumentException("Only IPv4 addresses have ARP entries.", nameof(ip));
        }
        if (!IsSupported)
        {
            throw new PlatformNotSupportedException($"No ARP table at {ArpTablePath}.");
        }

        // A header line, then the columns "IP address, HW type, Flags, HW address, Mask, Device"
        // separated by spaces.
        foreach (var line in File.ReadAllLines(ArpTablePath).Skip(1))
        {
            var columns = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (columns.Length < 4 || !IPAddress.TryParse(columns[0], out var address) || !address.Equals(ip))
            {
                continue;
            }

            return PhysicalAddress.TryParse(columns[3].Replace(':', '-'), out var mac) ? mac : null;
        }

        return null;
    }
}
