/*
 * Contract for sending one ICMP echo carrying the given data text, with timeout defaulting to 1000
 * and TTL to 128.
 */
namespace Talsaria.Helpdesk.Infraestrutura.Rede
{
    public interface IIcmpClient
    {
        System.Net.NetworkInformation.PingReply Ping(string ip, string data,
                                                     int timeout = 1000, int ttl = 128);
    }
}
