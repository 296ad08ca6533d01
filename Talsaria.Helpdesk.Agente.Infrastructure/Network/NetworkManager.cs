using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Network;
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Infrastructure.Extensions;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Network
{
    /// <summary>
    /// The machine's network adapters as the system reports them. The external address is only what
    /// an adapter holds itself: a public IPv4 address on it, else nothing; no outside service is
    /// asked.
    /// </summary>
    public class NetworkManager : INetworkManager
    {
        private readonly ILogger<NetworkManager> _logger;

        public NetworkManager(ILogger<NetworkManager> logger)
        {
            ArgumentNullException.ThrowIfNull(logger);

            _logger = logger;
        }

        /// <summary>
        /// Every adapter but the loopback one, in the system's order. What a platform does not report
        /// (DHCP on Linux and macOS) stays empty.
        /// </summary>
        public Task<IEnumerable<ConexaoRede>> GetNetworkInterfacesAsync()
        {
            var result = new List<ConexaoRede>();

            foreach (var adapter in NetworkInterface.GetAllNetworkInterfaces().Where(x => x.NetworkInterfaceType != NetworkInterfaceType.Loopback))
            {
                try
                {
                    result.Add(ToConexaoRede(adapter));
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, Resources.MSG_NETWORKINTERFACEINFO_ERROR, adapter.Name);
                }
            }

            return Task.FromResult<IEnumerable<ConexaoRede>>(result);
        }

        /// <summary>
        /// The mask of the adapter address equal to ip, e.g. "255.255.255.0"; null when no adapter
        /// has that address.
        /// </summary>
        public string GetMask(string ip)
        {
            var mask = NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(x => x.GetIPProperties().UnicastAddresses)
                .FirstOrDefault(x => x.Address.AddressFamily == AddressFamily.InterNetwork && x.Address.ToString() == ip)?
                .IPv4Mask?.ToString();

            if (mask is null)
            {
                _logger.LogError(Resources.MSG_CANNOTGETNETWORK_MASK, ip);
            }

            return mask;
        }

        private static ConexaoRede ToConexaoRede(NetworkInterface adapter)
        {
            var properties = adapter.GetIPProperties();
            var ipv4 = properties.UnicastAddresses.FirstOrDefault(x => x.Address.AddressFamily == AddressFamily.InterNetwork);
            var ipv6 = properties.UnicastAddresses.FirstOrDefault(x => x.Address.AddressFamily == AddressFamily.InterNetworkV6);
            var gateway = properties.GatewayAddresses.Select(x => x.Address).FirstOrDefault(x => x.AddressFamily == AddressFamily.InterNetwork)
                          ?? properties.GatewayAddresses.Select(x => x.Address).FirstOrDefault();
            var dns = properties.DnsAddresses.Select(x => x.ToString()).ToList();
            var dhcpServer = Read(() => properties.DhcpServerAddresses.FirstOrDefault()?.ToString());

            return new ConexaoRede(
                adapter.Id,
                adapter.Name,
                adapter.NetworkInterfaceType.ToString(),
                adapter.OperationalStatus.ToString(),
                descricao: adapter.Description,
                enderecoIpv6: ipv6?.Address.ToString(),
                enderecoIpv4: ipv4?.Address.ToString(),
                mascaraIpv4: ipv4?.IPv4Mask?.ToString(),
                velocidade: adapter.Speed,
                dHCP: dhcpServer,
                dHCPHabilitado: Read(() => properties.GetIPv4Properties()?.IsDhcpEnabled ?? false),
                enderecoFisico: adapter.GetPhysicalAddress().ToMacFormat(),
                gateway: gateway?.ToString(),
                gatewayPadrao: gateway?.ToString(),
                ipExterno: ipv4 is not null && IsPublic(ipv4.Address) ? ipv4.Address.ToString() : null,
                dns1: dns.ElementAtOrDefault(0),
                dns2: dns.ElementAtOrDefault(1));
        }

        /// <summary>
        /// Values some platforms do not support are read as their default.
        /// </summary>
        private static T Read<T>(Func<T> read)
        {
            try
            {
                return read();
            }
            catch (Exception ex) when (ex is PlatformNotSupportedException || ex is NetworkInformationException)
            {
                return default;
            }
        }

        /// <summary>
        /// Not private (10/8, 172.16/12, 192.168/16), shared (100.64/10), loopback or link-local.
        /// </summary>
        private static bool IsPublic(IPAddress address)
        {
            var b = address.GetAddressBytes();
            return !(b[0] == 10
                     || b[0] == 127
                     || (b[0] == 172 && b[1] >= 16 && b[1] <= 31)
                     || (b[0] == 192 && b[1] == 168)
                     || (b[0] == 100 && b[1] >= 64 && b[1] <= 127)
                     || (b[0] == 169 && b[1] == 254));
        }
    }
}
