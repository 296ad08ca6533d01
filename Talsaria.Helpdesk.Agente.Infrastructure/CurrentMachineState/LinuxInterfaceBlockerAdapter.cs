/*
 * Enforces a removable-media mode on Linux by rewriting one udev rules file and then asking udev
 * to apply it. ChangeInterfacePermissions builds the rule text for the requested
 * TipoBloqueioMidiaRemovivel, overwrites the file, then runs udevadm twice. Both the file write
 * and the process launches go through the injected abstractions.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.CurrentMachineState;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.IO.Abstractions;
using System.Runtime.Versioning;
using System.Text;

namespace Talsaria.Helpdesk.Agente.Infrastructure.CurrentMachineState
{
    [SupportedOSPlatform("Linux")]
    public class LinuxInterfaceBlockerAdapter : IInterfaceBlockerAdapter
    {
        /// <summary>
        /// Every call replaces this file's whole content, so only the rules for the most recent
        /// mode remain.
        /// </summary>
        private const string RULES_PATH = "/etc/udev/rules.d/99-talsaria-media.rules";
        private readonly IFileSystem _fileSystem;
        private readonly IProcessHelper _processHelper;

        public LinuxInterfaceBlockerAdapter(IFileSystem fileSystem, IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(fileSystem, nameof(fileSystem));
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            _fileSystem = fileSystem;
            _processHelper = processHelper;
        }

        public void ChangeInterfacePermissions(TipoBloqueioMidiaRemovivel tipoBloqueioMidia)
        {
            var sb = new StringBuilder();

            // Any enum value without a case leaves the builder empty, so an empty rules file is
            // written.
            switch (tipoBloqueioMidia)
            {
                case TipoBloqueioMidiaRemovivel.BloqueioTotal:
                    // Writing 0 to the device's sysfs authorized attribute deauthorizes it on add;
                    // the matching remove rule writes 1 back.
                    sb.AppendLine("SUBSYSTEMS==\"usb\", ACTION==\"add\", DRIVERS==\"usb-storage\", RUN+=\"/bin/sh -c 'echo 0 > /sys$env{DEVPATH}/authorized'\"");
                    sb.AppendLine("SUBSYSTEMS==\"usb\", ACTION==\"remove\", DRIVERS==\"usb-storage\", RUN+=\"/bin/sh -c 'echo 1 > /sys$env{DEVPATH}/authorized'\"");
                    // Optical drives are matched by a non-empty ID_CDROM property and ejected on
                    // each change event.
                    sb.AppendLine("SUBSYSTEM==\"block\", ENV{ID_CDROM}==\"?*\", ACTION==\"change\", RUN+=\"/bin/sh -c 'eject /dev/%k'\"");
                    break;
                case TipoBloqueioMidiaRemovivel.BloqueioSomenteLeitura:
                    // hdparm -r1 sets the device's read-only flag when it is added, and -r0 clears
                    // it on removal.
                    sb.AppendLine("SUBSYSTEMS==\"usb\", ACTION==\"add\", DRIVERS==\"usb-storage\", RUN+=\"/sbin/hdparm -r1 /dev/%k\"");
                    sb.AppendLine("SUBSYSTEMS==\"usb\", ACTION==\"remove\", DRIVERS==\"usb-storage\", RUN+=\"/sbin/hdparm -r0 /dev/%k\"");
                    break;
                case TipoBloqueioMidiaRemovivel.Liberado:
                    sb.AppendLine("SUBSYSTEMS==\"usb\", ACTION==\"add\", DRIVERS==\"usb-storage\", RUN+=\"/bin/sh -c 'echo 1 > /sys$env{DEVPATH}/authorized'\"");
                    sb.AppendLine("SUBSYSTEMS==\"usb\", ACTION==\"remove\", DRIVERS==\"usb-storage\", RUN+=\"/bin/sh -c 'echo 1 > /sys$env{DEVPATH}/authorized'\"");
                    break;
            }

            _fileSystem.File.WriteAllText(RULES_PATH, sb.ToString());

            // Rules are reloaded before trigger so that the replayed events meet the newly written
            // rules.
            _processHelper.LaunchProcess("udevadm", "control --reload-rules", -1, out _, out _, out _);
            _processHelper.LaunchProcess("udevadm", "trigger", -1, out _, out _, out _);
        }
    }
}
