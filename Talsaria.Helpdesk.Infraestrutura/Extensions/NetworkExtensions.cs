/*
 * Formats a MAC address as colon-separated pairs, so "001122AABBCC" becomes "00:11:22:AA:BB:CC".
 */
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Infraestrutura.Extensions
{
    public static class NetworkExtensions
    {
        public static string ToMacFormat(this PhysicalAddress macAddress)
        {
            return Regex.Replace(
                macAddress.ToString(), "(.{2})(.{2})(.{2})(.{2})(.{2})(.{2})", "$1:$2:$3:$4:$5:$6");
        }
    }
}
