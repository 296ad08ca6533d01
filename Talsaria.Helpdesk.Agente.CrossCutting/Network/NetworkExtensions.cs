/*
 * Registers the agent's network services. The scanner, manager, ICMP and DNS clients are
 * singletons on every OS, while the ARP implementation is chosen per OS. AddNetworkTest binds the
 * firewall address options used alongside NetworkTest.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Talsaria.Helpdesk.Agente.Application.Config;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using Talsaria.Helpdesk.Agente.Application.Network;
using Talsaria.Helpdesk.Agente.Infrastructure.Network;
using DnsClient = Talsaria.Helpdesk.Agente.Infrastructure.Network.DnsClient;

namespace Talsaria.Helpdesk.Agente.CrossCutting.Network
{
    [ExcludeFromCodeCoverage]
    public static class NetworkExtensions
    {
        /// <summary>
        /// Adiciona as dependências de rede
        /// </summary>
        /// <param name="services">Coleção de serviço</param>
        public static IServiceCollection AddNetworkDependencies(this IServiceCollection services)
        {
            services.AddSingleton<INetworkScanner, NetworkScanner>();
            services.AddSingleton<INetworkManager, NetworkManager>();
            services.AddSingleton<IIcmpClient, IcmpClient>();
            // DnsClient here is the alias declared in the usings, so it resolves to the
            // Infrastructure.Network type rather than any library type with the same name.
            services.AddSingleton<IDnsClient, DnsClient>();

            // An OS other than Windows, Linux or macOS gets no IArpRequest.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                services.AddSingleton<IArpRequest, WindowsArpRequest>();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                services.AddSingleton<IArpRequest, LinuxArpRequest>();
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                services.AddSingleton<IArpRequest, MACArpRequest>();
            }

            return services;
        }

        public static IServiceCollection AddNetworkTest(this IServiceCollection services, IConfiguration configuration)
        {
            // Binds options from the configuration section named FirewallAddressesConfiguration,
            // matched to the class name through nameof. A missing section leaves the options at
            // their defaults.
            services.Configure<FirewallAddressesConfiguration>(configuration.GetSection(nameof(FirewallAddressesConfiguration)));

            services.AddSingleton<INetworkTest, NetworkTest>();

            return services;
        }
    }
}
