/*
 * Answers the agent's machine-inventory queries for macOS by running command-line tools through
 * the process helper and reading their trimmed standard output, or by asking injected parsers for
 * hardware, version, install-history, route and network-service data. No query caches anything, so
 * each call launches its tools or parsers again. Exit codes and error output are never checked, so
 * a tool that fails usually yields empty output and falls through to the negative or null answer.
 * The preferred MAC address combines three sources: default routes, then the enabled
 * network-service order, then the network manager's interface list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO.Abstractions;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.Versioning;
using System.Threading.Tasks;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Network;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Routes;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.InstalledSoftware.MAC;
using Talsaria.Helpdesk.Agente.Application.Network;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using Microsoft.Extensions.Logging;

namespace Talsaria.Helpdesk.Agente.Infrastructure.OSInfo
{
    /// <summary>
    /// Platform analyzers warn when members of this class are called from code not guarded for
    /// macOS.
    /// </summary>
    [SupportedOSPlatform("MacOS")]
    public class MACSystemInfo : CommonSystemInfo
    {
        /// <summary>
        /// Shared by every query that shells out: stat, defaults, socketfilterfw, softwareupdate
        /// and ioreg.
        /// </summary>
        private readonly IProcessHelper _processHelper;
        private readonly IMACSwVersParser _macSwVersParser;
        private readonly IMACHardwareDataTypeParser _macHardwareDataTypeParser;
        private readonly IMACRouteParser _macRouteParser;
        private readonly IMACNetworkSetupParser _macNetworkSetupParser;
        private readonly IMACInstallHistoryDataTypeParser _macInstallHistoryDataTypeParser;

        /// <summary>
        /// The file system, network manager and logger go to the base class; only the six
        /// macOS-specific dependencies are null-checked here.
        /// </summary>
        public MACSystemInfo(
            IFileSystem fileSystem,
            IProcessHelper processHelper,
            INetworkManager networkManager,
            ILogger<MACSystemInfo> logger,
            IMACHardwareDataTypeParser macHardwareDataTypeParser,
            IMACInstallHistoryDataTypeParser macInstallHistoryDataTypeParser,
            IMACRouteParser macRouteParser,
            IMACNetworkSetupParser macNetworkSetupParser,
            IMACSwVersParser macSwVersParser)
            : base(fileSystem, networkManager, logger)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            ArgumentNullException.ThrowIfNull(macHardwareDataTypeParser, nameof(macHardwareDataTypeParser));
            ArgumentNullException.ThrowIfNull(macInstallHistoryDataTypeParser, nameof(macInstallHistoryDataTypeParser));
            ArgumentNullException.ThrowIfNull(macSwVersParser, nameof(macSwVersParser));
            ArgumentNullException.ThrowIfNull(macRouteParser, nameof(macRouteParser));
            ArgumentNullException.ThrowIfNull(macNetworkSetupParser, nameof(macNetworkSetupParser));
            _processHelper = processHelper;
            _macHardwareDataTypeParser = macHardwareDataTypeParser;
            _macInstallHistoryDataTypeParser = macInstallHistoryDataTypeParser;
            _macSwVersParser = macSwVersParser;
            _macNetworkSetupParser = macNetworkSetupParser;
            _macRouteParser = macRouteParser;
        }

        #region Properties

        public override TipoAgent GetAgentType() => TipoAgent.Mac;

        /// <summary>
        /// The timestamp of the setup-done marker file wins; install history is consulted only when
        /// that file is missing or its date cannot be parsed.
        /// </summary>
        public override DateTime? GetInstallationDate()
        {
            var setupDoneFileDate = GetSetupDoneFileDate();
            return setupDoneFileDate ?? GetInstallDateFromInstalledSoftwares();
        }

        /// <summary>
        /// Reads the file's birth time with stat "%SB" and parses it exactly as "MMM dd HH:mm:ss
        /// yyyy" with invariant culture. Any text in another shape leaves the result null rather
        /// than throwing.
        /// </summary>
        private DateTime? GetSetupDoneFileDate()
        {
            DateTime? installDate = null;
            string filePath = "/var/db/.AppleSetupDone";

            if (_fileSystem.File.Exists(filePath))
            {
                _processHelper.LaunchProcess("stat", $"-f \"%SB\" {filePath}", -1, out var output, out var errors,
                    out var exitCode, null);

                // Drops the trailing newline from stat, which would otherwise make the exact parse
                // fail.
                output = output.Trim();

                var culture = System.Globalization.CultureInfo.InvariantCulture;
                var format = "MMM dd HH:mm:ss yyyy";

                if (DateTime.TryParseExact(output, format, culture, System.Globalization.DateTimeStyles.None,
                        out var parsedDate))
                {
                    installDate = parsedDate;
                }
            }

            return installDate;
        }

        /// <summary>
        /// Keeps history entries whose name contains "macOS", with a case-sensitive match, and
        /// returns the newest install date. With no such entry it returns null.
        /// </summary>
        private DateTime? GetInstallDateFromInstalledSoftwares()
        {
            DateTime? installDate = null;
            var installedSoftwares = _macInstallHistoryDataTypeParser.ParseHistoryDataType();

            installedSoftwares = installedSoftwares.Where(x => x.Name.Contains("macOS"));
            if (installedSoftwares.Any())
            {
                installDate = installedSoftwares.MaxBy(x => x.InstallDate)!.InstallDate;
            }

            return installDate;
        }

        public override ValueTask<string> GetLaptopModelAsync() =>
            ValueTask.FromResult(_macHardwareDataTypeParser.ParseMacHardwareDataType().ModelName);

        /// <summary>
        /// Joins product name and version with one space; the build number is reported separately
        /// by GetSystemBuildAsync.
        /// </summary>
        public override ValueTask<string> GetOperatingSystemAsync()
        {
            var macSwVers = _macSwVersParser.ParseVersion();
            return ValueTask.FromResult($"{macSwVers.ProductName} {macSwVers.ProductVersion}");
        }

        /// <summary>
        /// Reports the owner of /dev/console, which is the account that owns the console device
        /// rather than the account running this agent.
        /// </summary>
        public override ValueTask<string> GetUserNameAsync()
        {
            _processHelper.LaunchProcess("stat", "-f %Su /dev/console", -1, out var output, out var errors,
                out var exitCode, null);
            return ValueTask.FromResult(output.Trim());
        }

        /// <summary>
        /// macOS has no product key to report, so the answer is always an empty string.
        /// </summary>
        public override ValueTask<string> GetOperatingSystemKeyAsync() => ValueTask.FromResult(string.Empty);

        public override ValueTask<string> GetSystemBuildAsync() =>
            ValueTask.FromResult(_macSwVersParser.ParseVersion().BuildVersion);

        /// <summary>
        /// Automatic checking must be on, and at least one of automatic macOS install or App Store
        /// auto-update must also be on. For example, check=1, install=0, app=1 gives true. When
        /// check=0 the other two settings are never read and the result is false.
        /// </summary>
        public override ValueTask<bool> IsAutomaticUpdateEnableAsync()
        {
            var result = false;
            const string updatePolicy = "Automatically check for Updates";
            const string updatePath = "/Library/Preferences/com.apple.SoftwareUpdate.plist";
            const string updateProperty = "AutomaticCheckEnabled";
            if (CheckUpdateConfig(updatePolicy, updatePath, updateProperty))
            {
                const string installPolicy = "Automatically Install MacOsUpdates";
                const string installPath = "/Library/Preferences/com.apple.SoftwareUpdate.plist";
                const string installProperty = "AutomaticallyInstallMacOSUpdates";
                var installUpdate = CheckUpdateConfig(installPolicy, installPath, installProperty);

                const string appPolicy = "Install application updates from the App Store";
                const string appPath = "/Library/Preferences/com.apple.commerce.plist";
                const string appProperty = "AutoUpdate";
                var appUpdate = CheckUpdateConfig(appPolicy, appPath, appProperty);

                result = installUpdate || appUpdate;
            }

            return ValueTask.FromResult(result);
        }

        /// <summary>
        /// Runs "defaults read &lt;plist&gt; &lt;key&gt;" and logs which setting is being checked.
        /// Only output equal to "1" after trimming counts as enabled; empty output from a missing
        /// key, or any other value, gives false.
        /// </summary>
        private bool CheckUpdateConfig(string description, string path, string property)
        {
            var readProperty = $"{path} {property}";
            Logger.LogInformation(Talsaria.Helpdesk.Agente.Linguagem.Resources.MSG_MACOS_CHECKUPDATE_MESSAGE, description, readProperty);
            _processHelper.LaunchProcess("defaults", $"read {readProperty}", -1, out var output, out var errors,
                out var exitCode, null);

            return output.Trim() == "1";
        }

        /// <summary>
        /// LANG=C keeps the tool's message in English so the "enabled" substring test matches
        /// regardless of the system language.
        /// </summary>
        public override bool IsFirewallActive()
        {
            const string applicationFirewall = "/usr/libexec/ApplicationFirewall/socketfilterfw";
            const string arguments = "--getglobalstate";
            var env = new Dictionary<string, string> { { "LANG", "C" } };

            _processHelper.LaunchProcess(applicationFirewall, arguments, -1, out var output, out var errors, out var exit,
                env);

            return output.Contains("enabled");
        }

        /// <summary>
        /// A model name containing "Book" (case-sensitive) marks a laptop; a null model name gives
        /// false.
        /// </summary>
        public override ValueTask<bool> IsLaptopAsync() =>
            ValueTask.FromResult(_macHardwareDataTypeParser.ParseMacHardwareDataType().ModelName?.Contains("Book") ??
                                 false);

        /// <summary>
        /// A macOS machine is never classed as a server.
        /// </summary>
        public override ValueTask<bool> IsServerAsync() => ValueTask.FromResult(false);

        /// <summary>
        /// The system counts as updated when no output line carries softwareupdate's "found the
        /// following" header. LANG=C keeps that header in English. Empty output from a failed run
        /// therefore also reads as updated.
        /// </summary>
        public override ValueTask<bool> IsSystemUpdatedAsync()
        {
            const string applicationSoftwareUpdate = "softwareupdate";
            const string arguments = "--list";
            var env = new Dictionary<string, string> { { "LANG", "C" } };
            _processHelper.LaunchProcess(applicationSoftwareUpdate, arguments, -1, out var output, out var errors,
                out var exit, env);

            return ValueTask.FromResult(!output.Split('\n').Any(x =>
                x.Contains("Software Update found the following new or updated software")));
        }

        /// <summary>
        /// Scans the whole "ioreg -l" registry dump. A VM is reported only when one line has both a
        /// Manufacturer or Vendor Name key and one of the listed hypervisor names, so a vendor name
        /// on an unrelated line does not count.
        /// </summary>
        public override ValueTask<bool> IsVirtualMachineAsync()
        {
            const string applicationIoReg = "ioreg";
            const string arguments = "-l";
            var env = new Dictionary<string, string> { { "LANG", "C" } };
            _processHelper.LaunchProcess(applicationIoReg, arguments, -1, out var output, out var errors, out var exit,
                env);

            return ValueTask.FromResult(output.Split('\n').Any(x => IsManufacturerOrVendorLine(x) &&
                                                                    LineContainsManufacturer(x)));
        }

        private bool IsManufacturerOrVendorLine(string line)
        {
            return line.Contains("Manufacturer") || line.Contains("Vendor Name");
        }

        private bool LineContainsManufacturer(string line)
        {
            return new[] { "VMware", "Oracle", "VirtualBox", "Parallels" }.Any(x => line.Contains(x));
        }

        /// <summary>
        /// On macOS every interface passes the base class's physical-adapter filter.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected override bool CheckPhysicalAdapter(NetworkInterface ni)
        {
            return true;
        }

        /// <summary>
        /// The hardware serial number serves as the machine's unique identifier.
        /// </summary>
        public override ValueTask<string> GetUniqueIdAsync()
        {
            return ValueTask.FromResult(_macHardwareDataTypeParser.ParseMacHardwareDataType().SerialNumber);
        }

        /// <summary>
        /// Returns null when there is no default route, or when the chosen route's interface is
        /// missing from the network manager's list.
        /// </summary>
        public override async Task<string> GetPreferredNetworkMacAddress()
        {
            string macAddress = null;
            // Only routes whose destination is exactly "default" are candidates; the first one is
            // the fallback choice.
            var defaultRoutes = _macRouteParser.GetRoutes().Where(x => x.Destination == "default");
            if (defaultRoutes.Count() > 0)
            {
                var defaultRouteSelected = defaultRoutes.First();
                var preferredRoute = GetPreferredRoute(defaultRouteSelected, defaultRoutes);
                if (preferredRoute != null)
                {
                    macAddress = await GetMacAddressFromRoute(preferredRoute);
                }
            }

            return macAddress;
        }

        /// <summary>
        /// The network-service order is consulted only when more than one default route exists.
        /// Enabled services are walked in ascending priority, and the first one whose device
        /// matches a route's interface picks that route; otherwise the first default route stays.
        /// Example: routes on en0 and en1 with en1 at priority 0 and en0 at 1 select the en1 route.
        /// </summary>
        private MACRoute GetPreferredRoute(MACRoute selectedRoute, IEnumerable<MACRoute> defaultRoutes)
        {
            if (defaultRoutes.Count() > 1)
            {
                var networkPriorities = _macNetworkSetupParser.GetNetworkPriorities()
                    .Where(x => x.IsEnabled)
                    .OrderBy(x => x.Priority);

                foreach (var priority in networkPriorities)
                {
                    var route = defaultRoutes.FirstOrDefault(
                        x => x.Netif == priority.Device);
                    if (route != null)
                    {
                        selectedRoute = route;
                        break;
                    }
                }
            }

            return selectedRoute;
        }

        /// <summary>
        /// Matches the route's interface name against each interface's Nome and returns that
        /// interface's EnderecoFisico, or null when no name matches.
        /// </summary>
        private async Task<string> GetMacAddressFromRoute(MACRoute selectedRoute)
        {
            string result = null;
            var networkConnections = await NetworkManager.GetNetworkInterfacesAsync();
            var currentNetworkConnection = networkConnections.FirstOrDefault(x => x.Nome == selectedRoute.Netif);
            if (currentNetworkConnection != null)
            {
                result = currentNetworkConnection.EnderecoFisico;
            }

            return result;
        }

        #endregion
    }
}
