/*
 * Reads single disk properties by running lsblk with one output column and returning whatever
 * follows the header row. Every public query goes through GetLsblkInfo, which can first swap a
 * partition for its parent disk via GetRootDisk and then runs lsblk -o COLUMN on the device. The
 * partition UUID and the rotation flag are read from the device exactly as given. Transport,
 * vendor, model and serial are read from the parent disk.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using System;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux
{
    public class LsblkParser : ILsblkParser
    {
        private readonly IProcessHelper _processHelper;

        public LsblkParser(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));

            _processHelper = processHelper;
        }

        public string GetPartitionUUID(string disk)
        {
            return GetLsblkInfo(disk, "PARTUUID", false);
        }

        public bool IsSSD(string disk)
        {
            // Only an exact "0" counts as non-rotational, so empty output or any other text gives
            // false.
            return GetLsblkInfo(disk, "ROTA", false) == "0";
        }

        public string GetDiskInterfaceType(string disk)
        {
            // Without -d, lsblk lists the disk and its children, so the value can span several
            // rows. The rows are split, trimmed and de-duplicated: "nvme" and "nvme" give "nvme",
            // while "sata" and "usb" give "sata,usb".
            var transportTypesArray = GetLsblkInfo(disk, "TRAN", true).Split('\n', StringSplitOptions.RemoveEmptyEntries);
            var transportTypesCol = transportTypesArray.Select(x => x.Trim()).Distinct();
            return string.Join(',', transportTypesCol);
        }

        public string GetVendor(string disk)
        {
            return GetLsblkInfo(disk, "VENDOR");
        }

        public string GetModel(string disk)
        {
            return GetLsblkInfo(disk, "MODEL");
        }

        public string GetSerial(string disk)
        {
            return GetLsblkInfo(disk, "SERIAL");
        }

        /// <summary>
        /// With -n there is no header and with -d there are no children, so the output is only the
        /// parent kernel name. A partition such as /dev/sda1 yields "sda", which is returned as
        /// "/dev/sda". A whole disk yields nothing and is returned unchanged.
        /// </summary>
        private string GetRootDisk(string disk)
        {
            var args = $"-ndo PKNAME {disk}";
            _processHelper.LaunchProcess("lsblk", args, -1, out string result, out _, out _);
            var rootDisk = result.Trim();
            if (string.IsNullOrEmpty(rootDisk))
            {
                rootDisk = disk;
            }
            else
            {
                rootDisk = $"/dev/{rootDisk}";
            }
            return rootDisk;
        }

        private string GetLsblkInfo(string disk, string information, bool useRootDisk = true)
        {
            if(useRootDisk)
            {
                disk = GetRootDisk(disk);
            }

            string value = string.Empty;
            var args = $"-o {information} {disk}";
            _processHelper.LaunchProcess("lsblk", args, -1, out string result, out _, out _);

            // The first line is the column header. The slice keeps that newline, which Trim then
            // removes. Output with no newline at all, including empty output, returns an empty
            // string.
            var index = result.IndexOf('\n');
            if(index != -1)
            {
                value = result[index..].Trim();
            }

            return value;
        }
    }
}
