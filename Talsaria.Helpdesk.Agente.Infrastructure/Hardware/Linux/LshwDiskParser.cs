/*
 * Builds a Drive list from the text output of lshw -class disk, run with LANG=C so that the field
 * labels match the English prefixes tested below. The output is read line by line as a small state
 * machine. A "*-cdrom", "*-disk" or "*-namespace" node header opens a new Drive, and any "*-"
 * header closes the drive being filled. Label lines fill the open drive, and logical names are
 * gathered in a list that is attached when the drive is closed. The last drive is flushed after
 * the loop.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.Linux;
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux
{
    public class LshwDiskParser : ILshwDiskParser
    {
        private readonly IProcessHelper _processHelper;

        public LshwDiskParser(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            _processHelper = processHelper;
        }

        public IEnumerable<Drive> GetDiskInfo()
        {
            List<Drive> drives = new();

            var args = "-class disk";
            var env = new Dictionary<string, string>
            {
               { "LANG", "C" }
            };
            _processHelper.LaunchProcess("lshw", args, -1, out string result, out _, out _, env);

            // While currentDrive is null, label lines are ignored. This skips the contents of any
            // "*-" node that is not one of the three disk kinds.
            Drive currentDrive = null;
            // A single list shared across drives. It is copied into the open drive and cleared at
            // each flush, so names never leak into the next drive.
            var names = new List<string>();
            var lines = result.Split('\n', StringSplitOptions.RemoveEmptyEntries);
            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i].Trim();
                if (line.StartsWith("*-"))
                {
                    // The flush runs before the header test below. As a result, a matching header
                    // both closes the previous drive and opens a new one. For example, "*-disk",
                    // "product: X", "logical name: /dev/sda", "*-cdrom" produces one drive with
                    // Model X and Names [/dev/sda], and leaves the cdrom open.
                    if (currentDrive != null)
                    {
                        currentDrive.Names = names.ToArray();
                        names.Clear();
                        drives.Add(currentDrive);
                    }
                    currentDrive = null;
                }

                if (line.StartsWith("*-cdrom") || line.StartsWith("*-disk") || line.StartsWith("*-namespace"))
                {
                    currentDrive = new Drive();
                    continue;
                }

                if (currentDrive != null)
                {
                    if (line.StartsWith("product:"))
                    {
                        // The product text fills both Caption and Model.
                        currentDrive.Caption = currentDrive.Model = line.Replace("product:", string.Empty).Trim();
                    }
                    else if (line.StartsWith("vendor:"))
                    {
                        currentDrive.Vendor = line.Replace("vendor:", string.Empty).Trim();
                    }
                    else if (line.StartsWith("description:"))
                    {
                        currentDrive.Description = line.Replace("description:", string.Empty).Trim();
                    }
                    else if (line.StartsWith("logical name:"))
                    {
                        // A node can list several logical names, and each one is kept in order.
                        names.Add(line.Replace("logical name:", string.Empty).Trim());
                    }
                    else if (line.StartsWith("capabilities:"))
                    {
                        currentDrive.Capabilities = line.Replace("capabilities:", string.Empty).Trim();
                    }
                    else if (line.StartsWith("serial:"))
                    {
                        currentDrive.Serial = line.Replace("serial:", string.Empty).Trim();
                    }
                }
            }

            // The final drive has no header after it to trigger the flush, so it is added here.
            if (currentDrive != null)
            {
                currentDrive.Names = names.ToArray();
                drives.Add(currentDrive);
            }

            return drives;
        }
    }
}
