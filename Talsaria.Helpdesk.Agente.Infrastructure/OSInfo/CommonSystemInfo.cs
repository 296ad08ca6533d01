using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Application.Network;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Infrastructure.Extensions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.OSInfo
{
    /// <summary>
    /// What every platform reads the same way: the machine's name, its network adapters, addresses
    /// and domain. The platform classes answer the rest.
    /// </summary>
    public abstract class CommonSystemInfo : ISystemInfo
    {
        /// <summary>
        /// MAC prefixes (OUI) of the adapters that hypervisors give their guests: VMware, VirtualBox,
        /// Hyper-V, Parallels, Xen and QEMU/KVM.
        /// </summary>
        private static readonly string[] VIRTUAL_MACHINE_MAC_PREFIXES =
        {
            "00:05:69", "00:0C:29", "00:1C:14", "00:50:56", "08:00:27", "0A:00:27", "00:15:5D", "00:1C:42", "00:16:3E", "52:54:00"
        };

        protected readonly IFileSystem _fileSystem;

        protected CommonSystemInfo(IFileSystem fileSystem, INetworkManager networkManager, ILogger logger)
        {
            ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));
            ArgumentNullException.ThrowIfNull(networkManager, nameof(networkManager));
            ArgumentNullException.ThrowIfNull(logger, nameof(logger));
            _fileSystem = fileSystem;
            NetworkManager = networkManager;
            Logger = logger;
        }

        protected INetworkManager NetworkManager { get; }

        protected ILogger Logger { get; }

        public string GetComputerName() => Environment.MachineName;

        public abstract ValueTask<string> GetUserNameAsync();

        /// <summary>
        /// Only Windows knows an e-mail account for the user; elsewhere it is empty.
        /// </summary>
        public virtual ValueTask<string> GetUserEmailAsync() => ValueTask.FromResult(string.Empty);

        public abstract ValueTask<string> GetOperatingSystemAsync();

        /// <summary>
        /// The IPv4 address of the adapter with the device's MAC address; without one, that of the
        /// first active adapter that has an IPv4 address. Empty when there is none.
        /// </summary>
        public async ValueTask<string> GetInternalIPAsync()
        {
            var macAddress = await GetPhysicalAddressAsync();
            var adapters = ActiveAdapters().ToList();
            var adapter = adapters.FirstOrDefault(x => x.GetPhysicalAddress().ToMacFormat() == macAddress && IPv4Of(x) != null)
                          ?? adapters.FirstOrDefault(x => IPv4Of(x) != null);

            return adapter is null ? string.Empty : IPv4Of(adapter);
        }

        /// <summary>
        /// The public address is the one the network manager found for the adapters; empty when it
        /// found none.
        /// </summary>
        public async Task<string> GetExternalIPAsync()
        {
            var networkConnections = await NetworkManager.GetNetworkInterfacesAsync();
            return networkConnections.Select(x => x.IpExterno).FirstOrDefault(x => !string.IsNullOrEmpty(x)) ?? string.Empty;
        }

        /// <summary>
        /// Empty when the machine is in no domain; Linux reports "(none)" for that.
        /// </summary>
        public ValueTask<string> GetDomainAsync()
        {
            var domain = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            return ValueTask.FromResult(domain == "(none)" ? string.Empty : domain);
        }

        /// <summary>
        /// MAC addresses (AA:BB:CC:DD:EE:FF) of the physical adapters, in the system's order, each
        /// once; loopback adapters and those without an address are left out.
        /// </summary>
        public IEnumerable<string> GetAllPhysicalAddress(bool excludeVirtualMachines = false)
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(x => x.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Where(x => x.GetPhysicalAddress().GetAddressBytes().Any(b => b != 0))
                .Where(CheckPhysicalAdapter)
                .Select(x => x.GetPhysicalAddress().ToMacFormat())
                .Where(x => !excludeVirtualMachines || !VIRTUAL_MACHINE_MAC_PREFIXES.Any(prefix => x.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// The preferred adapter's MAC address, else the first physical one; null when there is no
        /// physical adapter.
        /// </summary>
        public async Task<string> GetPhysicalAddressAsync()
        {
            return await GetPreferredNetworkMacAddress() ?? GetAllPhysicalAddress().FirstOrDefault();
        }

        /// <summary>
        /// The MAC address of the active physical adapter that holds the IPv4 default gateway, or
        /// null when none does.
        /// </summary>
        public virtual Task<string> GetPreferredNetworkMacAddress()
        {
            var adapter = ActiveAdapters()
                .Where(x => x.GetPhysicalAddress().GetAddressBytes().Any(b => b != 0))
                .Where(CheckPhysicalAdapter)
                .FirstOrDefault(x => x.GetIPProperties().GatewayAddresses
                    .Any(g => g.Address.AddressFamily == AddressFamily.InterNetwork && !g.Address.Equals(System.Net.IPAddress.Any)));

            return Task.FromResult(adapter?.GetPhysicalAddress().ToMacFormat());
        }

        public abstract ValueTask<bool> IsVirtualMachineAsync();

        public abstract DateTime? GetInstallationDate();

        /// <summary>
        /// The operating system's architecture in lower case, e.g. "x64", "x86" or "arm64".
        /// </summary>
        public string GetSystemArchitecture() => RuntimeInformation.OSArchitecture.ToString().ToLowerInvariant();

        /// <summary>
        /// The mask of the network the internal IP address belongs to.
        /// </summary>
        public async ValueTask<string> GetNetworkMaskAsync()
        {
            return NetworkManager.GetMask(await GetInternalIPAsync());
        }

        public abstract ValueTask<string> GetSystemBuildAsync();

        public abstract bool IsFirewallActive();

        public abstract ValueTask<bool> IsAutomaticUpdateEnableAsync();

        public abstract ValueTask<bool> IsSystemUpdatedAsync();

        public abstract ValueTask<bool> IsServerAsync();

        public abstract ValueTask<bool> IsLaptopAsync();

        public abstract ValueTask<string> GetLaptopModelAsync();

        public abstract ValueTask<string> GetOperatingSystemKeyAsync();

        public abstract TipoAgent GetAgentType();

        public abstract ValueTask<string> GetUniqueIdAsync();

        /// <summary>
        /// Whether the adapter is a physical one; each platform tells them apart its own way.
        /// </summary>
        protected abstract bool CheckPhysicalAdapter(NetworkInterface ni);

        private static IEnumerable<NetworkInterface> ActiveAdapters()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .Where(x => x.OperationalStatus == OperationalStatus.Up && x.NetworkInterfaceType != NetworkInterfaceType.Loopback);
        }

        private static string IPv4Of(NetworkInterface adapter)
        {
            return adapter.GetIPProperties().UnicastAddresses
                .FirstOrDefault(x => x.Address.AddressFamily == AddressFamily.InterNetwork)?.Address.ToString();
        }
    }
}
