/*
 * Sends one ICMP echo request with the given payload, timeout and TTL, and reduces the framework
 * reply to the domain model's status and TTL.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System.Diagnostics.CodeAnalysis;
using System.Net.NetworkInformation;
using System.Text;
using PingReply = Talsaria.Helpdesk.Agente.Domain.Model.PingReply;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Network
{
    [ExcludeFromCodeCoverage]
    public class IcmpClient : IIcmpClient
    {
        public PingReply Ping(string ip, string data, int timeout = 1000, int ttl = 128)
        {
            Ping pingSender = new();
            // The payload is ASCII-encoded, so any non-ASCII character in data is sent as '?'.
            byte[] buffer = Encoding.ASCII.GetBytes(data);
            // The second argument sets the don't-fragment flag.
            PingOptions options = new(ttl, true);
            System.Net.NetworkInformation.PingReply reply = pingSender.Send(ip, timeout, buffer, options);

            // Options can be null when no reply arrives, so the TTL falls back to 0.
            return new PingReply(reply.Status, reply.Options?.Ttl ?? 0);
        }
    }
}
