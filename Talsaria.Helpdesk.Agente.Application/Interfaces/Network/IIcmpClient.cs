/*
 * Sends a ping carrying a data payload; timeout defaults to 1000 and ttl defaults to 128.
 */
using Talsaria.Helpdesk.Agente.Domain.Model;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Network
{
    public interface IIcmpClient
    {
        PingReply Ping(string ip, string data, int timeout = 1000, int ttl = 128);
    }
}
