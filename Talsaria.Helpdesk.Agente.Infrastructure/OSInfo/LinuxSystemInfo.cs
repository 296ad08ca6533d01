using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Network;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.OSInfo
{
    /// <summary>
    /// Reads Linux from its files (/etc/os-release, /proc, the DMI tables under /sys) and from the
    /// usual tools (who, systemctl, apt-get or dnf). A tool that is not installed counts as giving
    /// no answer.
    /// </summary>
    [SupportedOSPlatform("Linux")]
    public class LinuxSystemInfo : CommonSystemInfo
    {
        private const string DMI_DIRECTORY = "/sys/devices/virtual/dmi/id";
        private const string OS_RELEASE = "/etc/os-release";
        private const string MACHINE_ID = "/etc/machine-id";
        private const string KERNEL_RELEASE = "/proc/sys/kernel/osrelease";
        private const string UFW_CONFIGURATION = "/etc/ufw/ufw.conf";
        private const string APT_CONFIGURATION_DIRECTORY = "/etc/apt/apt.conf.d";

        /// <summary>
        /// SMBIOS chassis types: 8 Portable, 9 Laptop, 10 Notebook, 14 Sub Notebook, 30 Tablet,
        /// 31 Convertible, 32 Detachable.
        /// </summary>
        private static readonly int[] LAPTOP_CHASSIS_TYPES = { 8, 9, 10, 14, 30, 31, 32 };

        /// <summary>
        /// SMBIOS chassis types: 17 Main Server Chassis, 23 Rack Mount Chassis, 28 Blade.
        /// </summary>
        private static readonly int[] SERVER_CHASSIS_TYPES = { 17, 23, 28 };

        /// <summary>
        /// Names the hypervisors write in the guest's DMI vendor or product name.
        /// </summary>
        private static readonly string[] VIRTUAL_MACHINE_NAMES =
        {
            "VMware", "VirtualBox", "innotek", "QEMU", "KVM", "Xen", "Parallels", "Bochs", "Virtual Machine"
        };

        /// <summary>
        /// LANG=C keeps the tools' English wording, which the parsing below relies on.
        /// </summary>
        private static readonly Dictionary<string, string> C_LOCALE = new() { { "LANG", "C" }, { "LC_ALL", "C" } };

        private readonly IProcessHelper _processHelper;

        public LinuxSystemInfo(IFileSystem fileSystem,
                               IProcessHelper processHelper,
                               INetworkManager networkManager,
                               ILogger<LinuxSystemInfo> logger)
            : base(fileSystem, networkManager, logger)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            _processHelper = processHelper;
        }

        public override TipoAgent GetAgentType() => TipoAgent.Linux;

        /// <summary>
        /// The user of the graphical session (who shows its display, e.g. "(:0)"), else the first one
        /// logged in at a local terminal, else the first one logged in at all, e.g. over ssh. Empty
        /// when nobody is logged in.
        /// </summary>
        public override ValueTask<string> GetUserNameAsync()
        {
            Run("who", string.Empty, out var output);

            var sessions = output.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Select(x => x.Split(' ', StringSplitOptions.RemoveEmptyEntries))
                .Where(x => x.Length >= 2)
                .ToList();

            var session = sessions.FirstOrDefault(x => x.Last().StartsWith("(:"))
                          ?? sessions.FirstOrDefault(x => !x[1].StartsWith("pts/"))
                          ?? sessions.FirstOrDefault();

            return ValueTask.FromResult(session?[0] ?? string.Empty);
        }

        /// <summary>
        /// PRETTY_NAME of /etc/os-release, e.g. "Debian GNU/Linux 13 (trixie)"; NAME and VERSION
        /// when it has none.
        /// </summary>
        public override ValueTask<string> GetOperatingSystemAsync()
        {
            var release = ReadOsRelease();
            if (release.TryGetValue("PRETTY_NAME", out var prettyName) && !string.IsNullOrEmpty(prettyName))
            {
                return ValueTask.FromResult(prettyName);
            }

            release.TryGetValue("NAME", out var name);
            release.TryGetValue("VERSION", out var version);
            var system = $"{name} {version}".Trim();

            return ValueTask.FromResult(string.IsNullOrEmpty(system) ? RuntimeInformation.OSDescription : system);
        }

        /// <summary>
        /// The kernel release, as uname -r gives it.
        /// </summary>
        public override ValueTask<string> GetSystemBuildAsync() => ValueTask.FromResult(ReadFile(KERNEL_RELEASE));

        /// <summary>
        /// When the root file system was made, which the installation does.
        /// </summary>
        public override DateTime? GetInstallationDate() => _fileSystem.Directory.GetCreationTime("/");

        public override ValueTask<bool> IsVirtualMachineAsync()
        {
            var dmi = $"{ReadFile($"{DMI_DIRECTORY}/sys_vendor")} {ReadFile($"{DMI_DIRECTORY}/product_name")}";
            return ValueTask.FromResult(VIRTUAL_MACHINE_NAMES.Any(x => dmi.Contains(x, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>
        /// Active when ufw is enabled in its configuration or the firewalld service is running.
        /// </summary>
        public override bool IsFirewallActive()
        {
            var ufw = Regex.IsMatch(ReadFile(UFW_CONFIGURATION), @"^\s*ENABLED\s*=\s*yes", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            return ufw || Run("systemctl", "is-active --quiet firewalld", out _) == 0;
        }

        /// <summary>
        /// Enabled when apt runs unattended upgrades (APT::Periodic::Unattended-Upgrade "1") or the
        /// dnf-automatic timer is on.
        /// </summary>
        public override ValueTask<bool> IsAutomaticUpdateEnableAsync()
        {
            var apt = _fileSystem.Directory.Exists(APT_CONFIGURATION_DIRECTORY)
                      && _fileSystem.Directory.GetFiles(APT_CONFIGURATION_DIRECTORY)
                          .Any(x => Regex.IsMatch(ReadFile(x), @"APT::Periodic::Unattended-Upgrade\s+""1"""));

            return ValueTask.FromResult(apt
                || Run("systemctl", "is-enabled --quiet dnf-automatic.timer", out _) == 0
                || Run("systemctl", "is-enabled --quiet dnf-automatic-install.timer", out _) == 0);
        }

        /// <summary>
        /// Up to date when a simulated apt upgrade would install nothing ("Inst" lines), or when
        /// dnf check-update finds nothing (exit code 100 means it did). Without either tool it is
        /// reported as up to date.
        /// </summary>
        public override ValueTask<bool> IsSystemUpdatedAsync()
        {
            if (Run("apt-get", "-s -o Debug::NoLocking=true upgrade", out var output) >= 0)
            {
                return ValueTask.FromResult(!output.Split('\n').Any(x => x.StartsWith("Inst ")));
            }

            return ValueTask.FromResult(Run("dnf", "-q check-update", out _) != 100);
        }

        public override ValueTask<bool> IsServerAsync() => ValueTask.FromResult(SERVER_CHASSIS_TYPES.Contains(GetChassisType()));

        public override ValueTask<bool> IsLaptopAsync() => ValueTask.FromResult(LAPTOP_CHASSIS_TYPES.Contains(GetChassisType()));

        public override ValueTask<string> GetLaptopModelAsync() => ValueTask.FromResult(ReadFile($"{DMI_DIRECTORY}/product_name"));

        /// <summary>
        /// Linux has no product key.
        /// </summary>
        public override ValueTask<string> GetOperatingSystemKeyAsync() => ValueTask.FromResult(string.Empty);

        /// <summary>
        /// The machine id systemd makes at installation; it stays the same across restarts.
        /// </summary>
        public override ValueTask<string> GetUniqueIdAsync() => ValueTask.FromResult(ReadFile(MACHINE_ID));

        /// <summary>
        /// Adapters of a device (network cards, USB or wireless) have a "device" link under
        /// /sys/class/net; bridges, veth pairs, tunnels and the like do not.
        /// </summary>
        protected override bool CheckPhysicalAdapter(NetworkInterface ni)
        {
            return _fileSystem.Directory.Exists($"/sys/class/net/{ni.Name}/device");
        }

        private int GetChassisType() => int.TryParse(ReadFile($"{DMI_DIRECTORY}/chassis_type"), out var type) ? type : 0;

        /// <summary>
        /// KEY=value lines, the values without their quotes.
        /// </summary>
        private Dictionary<string, string> ReadOsRelease()
        {
            return ReadFile(OS_RELEASE).Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Where(x => !x.StartsWith('#') && x.Contains('='))
                .Select(x => x.Split('=', 2))
                .GroupBy(x => x[0])
                .ToDictionary(x => x.Key, x => x.First()[1].Trim('"', '\''));
        }

        /// <summary>
        /// The file's text without surrounding blanks; empty when there is no such file.
        /// </summary>
        private string ReadFile(string path)
        {
            return _fileSystem.File.Exists(path) ? _fileSystem.File.ReadAllText(path).Trim() : string.Empty;
        }

        /// <summary>
        /// Returns the exit code, or -1 with empty output when the tool could not be started.
        /// </summary>
        private int Run(string tool, string arguments, out string output)
        {
            try
            {
                _processHelper.LaunchProcess(tool, arguments, -1, out output, out _, out var exitCode, C_LOCALE);
                output ??= string.Empty;
                return exitCode;
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ex, Resources.MSG_SYSTEM_CANNOT_FIND_SPECIFIED_FILE, tool);
                output = string.Empty;
                return -1;
            }
        }
    }
}
