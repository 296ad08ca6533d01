/*
 * Immutable pair of a ping IPStatus, from System.Net.NetworkInformation, and the reply's TTL.
 */
using System.Net.NetworkInformation;

namespace Talsaria.Helpdesk.Agente.Domain.Model {
    public class PingReply {
        public PingReply(IPStatus status, int ttl) {
            Status = status;
            Ttl = ttl;
        }

        public IPStatus Status { get; }
        public int Ttl { get; }
    }
}
