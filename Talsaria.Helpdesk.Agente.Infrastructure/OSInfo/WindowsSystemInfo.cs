using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Application.Network;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.OSInfo
{
    /// <summary>
    /// Reads Windows through WMI (root\CIMV2) and the registry; Windows Update is asked through
    /// Talsaria.Helpdesk.WindowsUpdateVerifier.exe, in the agent's tools folder.
    /// </summary>
    [SupportedOSPlatform("Windows")]
    public class WindowsSystemInfo : CommonSystemInfo
    {
        private const string SCOPE = @"root\CIMV2";
        private const string UPDATE_VERIFIER = "Talsaria.Helpdesk.WindowsUpdateVerifier.exe";
        private const int UPDATE_VERIFIER_TIMEOUT = 300000;
        private const string CURRENT_VERSION_KEY = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
        private const string CLOUD_JOIN_KEY = @"SYSTEM\CurrentControlSet\Control\CloudDomainJoin\JoinInfo";
        private const string FIREWALL_POLICY_KEY = @"SYSTEM\CurrentControlSet\Services\SharedAccess\Parameters\FirewallPolicy";
        private static readonly string[] FIREWALL_PROFILES = { "DomainProfile", "StandardProfile", "PublicProfile" };

        /// <summary>
        /// Win32_SystemEnclosure.ChassisTypes: 8 Portable, 9 Laptop, 10 Notebook, 14 Sub Notebook,
        /// 30 Tablet, 31 Convertible, 32 Detachable.
        /// </summary>
        private static readonly int[] LAPTOP_CHASSIS_TYPES = { 8, 9, 10, 14, 30, 31, 32 };

        private static readonly string[] VIRTUAL_MACHINE_NAMES = { "VMware", "VirtualBox", "Virtual Machine", "QEMU", "KVM", "Xen", "Parallels" };

        private readonly IWMI _wmi;
        private readonly IWindowsRegistry _windowsRegistry;
        private readonly IWindowsCurrentProcess _currentProcess;
        private readonly IProcessHelper _processHelper;
        private readonly ILogger<WindowsSystemInfo> _logger;

        public WindowsSystemInfo(IFileSystem fileSystem,
                                 INetworkManager networkManager,
                                 IWMI wmi,
                                 IWindowsRegistry windowsRegistry,
                                 IWindowsCurrentProcess currentProcess,
                                 IProcessHelper processHelper,
                                 ILogger<WindowsSystemInfo> logger)
            : base(fileSystem, networkManager, logger)
        {
            ArgumentNullException.ThrowIfNull(wmi, nameof(wmi));
            ArgumentNullException.ThrowIfNull(windowsRegistry, nameof(windowsRegistry));
            ArgumentNullException.ThrowIfNull(currentProcess, nameof(currentProcess));
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            _wmi = wmi;
            _windowsRegistry = windowsRegistry;
            _currentProcess = currentProcess;
            _processHelper = processHelper;
            _logger = logger;
        }

        public override TipoAgent GetAgentType() => TipoAgent.Windows;

        /// <summary>
        /// The user at the console ("DOMAIN\user"), also when asked by the service; without one, the
        /// user of the process.
        /// </summary>
        public override async ValueTask<string> GetUserNameAsync()
        {
            try
            {
                var user = Query("SELECT UserName FROM Win32_ComputerSystem", "UserName");
                return string.IsNullOrEmpty(user) ? Environment.UserName : user;
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_GET_USERNAME);
                return Environment.UserName;
            }
        }

        /// <summary>
        /// The account e-mail of a machine joined to Azure AD (Entra ID); empty otherwise.
        /// </summary>
        public override async ValueTask<string> GetUserEmailAsync()
        {
            try
            {
                var joins = await _windowsRegistry.GetAllKeysByNameAndValueAsync(CLOUD_JOIN_KEY, "UserEmail");
                return joins.Select(x => Convert.ToString(x["UserEmail"])).FirstOrDefault(x => !string.IsNullOrEmpty(x)) ?? string.Empty;
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_GET_USER_EMAIL);
                return string.Empty;
            }
        }

        public override ValueTask<string> GetOperatingSystemAsync()
        {
            var caption = Query("SELECT Caption FROM Win32_OperatingSystem", "Caption");
            return ValueTask.FromResult(string.IsNullOrEmpty(caption) ? Environment.OSVersion.VersionString : caption.Trim());
        }

        /// <summary>
        /// The build with its update revision, e.g. "19045.4291".
        /// </summary>
        public override async ValueTask<string> GetSystemBuildAsync()
        {
            try
            {
                var build = _windowsRegistry.GetValue<string>(CURRENT_VERSION_KEY, "CurrentBuildNumber");
                var revision = _windowsRegistry.GetValue<int>(CURRENT_VERSION_KEY, "UBR");
                return revision > 0 ? $"{build}.{revision}" : build;
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_GETSYSTEMBUILDERNUMBER_FAILURE);
                return string.Empty;
            }
        }

        /// <summary>
        /// InstallDate of the CurrentVersion key, in seconds since 1970; null when it is missing.
        /// </summary>
        public override DateTime? GetInstallationDate()
        {
            var seconds = _windowsRegistry.GetValue<long>(CURRENT_VERSION_KEY, "InstallDate");
            return seconds > 0 ? DateTimeOffset.FromUnixTimeSeconds(seconds).LocalDateTime : null;
        }

        public override async ValueTask<bool> IsVirtualMachineAsync()
        {
            try
            {
                var machine = $"{Query("SELECT Manufacturer FROM Win32_ComputerSystem", "Manufacturer")} {Query("SELECT Model FROM Win32_ComputerSystem", "Model")}";
                return VIRTUAL_MACHINE_NAMES.Any(x => machine.Contains(x, StringComparison.OrdinalIgnoreCase));
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_WMI_VIRTUALMACHINEDETECTION_ERROR);
                return false;
            }
        }

        /// <summary>
        /// Active when the firewall is on in any of its profiles (domain, private or public).
        /// </summary>
        public override bool IsFirewallActive()
        {
            return FIREWALL_PROFILES.Any(x => _windowsRegistry.GetValue<int>($@"{FIREWALL_POLICY_KEY}\{x}", "EnableFirewall") == 1);
        }

        public override async ValueTask<bool> IsAutomaticUpdateEnableAsync() => await RunUpdateVerifier("--check-enabled", "Enabled") == 1;

        public override async ValueTask<bool> IsSystemUpdatedAsync() => await RunUpdateVerifier("--check-updates", "Updates") == 0;

        /// <summary>
        /// Windows Server has ProductType 2 (domain controller) or 3 (server); 1 is a workstation.
        /// </summary>
        public override async ValueTask<bool> IsServerAsync()
        {
            try
            {
                var productType = Query("SELECT ProductType FROM Win32_OperatingSystem", "ProductType");
                return productType == "2" || productType == "3";
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_VERIFY_SERVER);
                return false;
            }
        }

        public override async ValueTask<bool> IsLaptopAsync()
        {
            try
            {
                using var enclosures = _wmi.SearchItens("SELECT ChassisTypes FROM Win32_SystemEnclosure", SCOPE);
                return enclosures.OfType<ManagementObject>()
                    .SelectMany(x => (ushort[])x["ChassisTypes"] ?? Array.Empty<ushort>())
                    .Any(x => LAPTOP_CHASSIS_TYPES.Contains(x));
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_VERIFY_LAPTOP);
                return false;
            }
        }

        public override async ValueTask<string> GetLaptopModelAsync()
        {
            try
            {
                return Query("SELECT Model FROM Win32_ComputerSystem", "Model") ?? string.Empty;
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_VERIFY_LAPTOP_MODEL);
                return string.Empty;
            }
        }

        /// <summary>
        /// The key kept in the firmware (OA3); empty when there is none.
        /// </summary>
        public override async ValueTask<string> GetOperatingSystemKeyAsync()
        {
            try
            {
                return Query("SELECT OA3xOriginalProductKey FROM SoftwareLicensingService", "OA3xOriginalProductKey") ?? string.Empty;
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_GET_OSKEY_FAILURE);
                return string.Empty;
            }
        }

        /// <summary>
        /// The machine's SMBIOS UUID, which stays the same across restarts and reinstalls.
        /// </summary>
        public override async ValueTask<string> GetUniqueIdAsync()
        {
            try
            {
                return Query("SELECT UUID FROM Win32_ComputerSystemProduct", "UUID") ?? string.Empty;
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_GET_MACHINE_UNIQUE_IDENTIFIER);
                return string.Empty;
            }
        }

        /// <summary>
        /// WMI marks the adapters of a device as PhysicalAdapter; their GUID is the interface's Id.
        /// </summary>
        protected override bool CheckPhysicalAdapter(NetworkInterface ni)
        {
            using var adapters = _wmi.SearchItens("SELECT GUID FROM Win32_NetworkAdapter WHERE PhysicalAdapter = TRUE", SCOPE);
            return adapters.OfType<ManagementObject>().Any(x => string.Equals(Convert.ToString(x["GUID"]), ni.Id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The property of the query's first object, as text; null when there is none.
        /// </summary>
        private string Query(string query, string property)
        {
            using var items = _wmi.SearchItens(query, SCOPE);
            return Convert.ToString(items.OfType<ManagementObject>().FirstOrDefault()?[property]);
        }

        /// <summary>
        /// The number the verifier prints after the label ("Enabled: 1", "Updates: 3"); -1 when it
        /// could not be run or printed no such line.
        /// </summary>
        private async ValueTask<int> RunUpdateVerifier(string argument, string label)
        {
            try
            {
                var path = _fileSystem.Path.Combine(_currentProcess.ToolsDirectory, UPDATE_VERIFIER);
                _processHelper.LaunchProcess(path, argument, UPDATE_VERIFIER_TIMEOUT, out var output, out _, out _);
                var match = Regex.Match(output ?? string.Empty, $@"{label}:\s*(\d+)");
                return match.Success ? int.Parse(match.Groups[1].Value) : -1;
            }
            catch (Exception ex)
            {
                await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_SYSTEMUPDATECHECK_FAILURE);
                return -1;
            }
        }
    }
}
