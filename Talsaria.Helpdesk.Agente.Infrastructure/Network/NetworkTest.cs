using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Talsaria.Helpdesk.Agente.Application.Config;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Network
{
    /// <summary>
    /// Connectivity checks by ping. The network counts as available when an adapter is up and, if
    /// FirewallAddressesConfiguration names addresses, one of them answers; an address given as a
    /// URL is pinged by its host.
    /// </summary>
    public class NetworkTest : INetworkTest
    {
        private readonly IIcmpClient _icmpClient;
        private readonly FirewallAddressesConfiguration _addresses;
        private readonly ILogger<NetworkTest> _logger;

        public NetworkTest(IIcmpClient icmpClient, IOptions<FirewallAddressesConfiguration> addresses, ILogger<NetworkTest> logger)
        {
            ArgumentNullException.ThrowIfNull(icmpClient);
            ArgumentNullException.ThrowIfNull(addresses);
            ArgumentNullException.ThrowIfNull(logger);

            _icmpClient = icmpClient;
            _addresses = addresses.Value;
            _logger = logger;
        }

        public bool IsNetworkAvailable()
        {
            var available = NetworkInterface.GetIsNetworkAvailable();

            if (available)
            {
                if (_addresses?.Addresses is null || _addresses.Addresses.Count == 0)
                {
                    _logger.LogInformation(Resources.MSG_NO_INTERNET_ADDRESS_TEST_CONFIGURED);
                }
                else
                {
                    available = _addresses.Addresses.Values.Any(x => Ping(HostOf(x), false));
                }
            }

            _logger.LogInformation(Resources.MSG_INTERNET_CONNECTION_STATE, available);
            return available;
        }

        public Task<bool> IsServerOnlineAsync(string ip, bool log = true)
        {
            return Task.Run(() => Ping(ip, log));
        }

        private bool Ping(string ip, bool log)
        {
            try
            {
                var reply = _icmpClient.Ping(ip, string.Empty);
                if (log)
                {
                    _logger.LogInformation(Resources.MSG_PING_ADDRESS_RESULT, ip, reply.Status);
                }

                return reply.Status == IPStatus.Success;
            }
            catch (Exception ex)
            {
                if (log)
                {
                    _logger.LogError(ex, Resources.MSG_PING_ADDRESS_FAILURE, ip);
                }

                return false;
            }
        }

        private static string HostOf(string address)
        {
            return Uri.TryCreate(address, UriKind.Absolute, out var uri) && !string.IsNullOrEmpty(uri.Host) ? uri.Host : address;
        }
    }
}
