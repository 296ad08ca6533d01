/*
 * Rewrites a physical address's hex text as six colon-separated pairs; text shorter than twelve
 * characters is returned unchanged.
 */
using System;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Extensions
{
    public static class NetworkExtensions
    {
        public static string ToMacFormat(this PhysicalAddress macAddress)
        {
            return Regex.Replace(macAddress.ToString(), @"(.{2})(.{2})(.{2})(.{2})(.{2})(.{2})", "$1:$2:$3:$4:$5:$6");
        }
    }
}
