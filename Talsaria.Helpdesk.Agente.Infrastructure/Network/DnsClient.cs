/*
 * Resolves an address to a host name through the system DNS resolver. It returns null instead of
 * throwing when the lookup fails, so callers must treat null as "not resolved".
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Network
{
    [ExcludeFromCodeCoverage]
    public class DnsClient : IDnsClient
    {
        /// <summary>
        /// Get the hostname of the client (computername)
        /// </summary>
        /// <returns></returns>
        public async Task<string> GetHostnameAsync(string address)
        {
            string hostname = null;
            try
            {
                // Dns.GetHostEntryAsync accepts an IP address or a name; given an IP, it performs
                // a reverse lookup, and HostName is the resolved name.
                IPHostEntry ipHostEntry = await Dns.GetHostEntryAsync(address);
                hostname = ipHostEntry.HostName;
            }
            catch (System.Exception e)
            {
            }

            return hostname;
        }
    }
}
