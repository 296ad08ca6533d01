/*
 * Builds storage-unit models on Linux by joining the output of several disk parsers for each fdisk
 * entry. The fdisk, df and lshw results are read once up front. Each fdisk device is kept only if
 * df has a filesystem entry matching it. lshw supplies the removable flag and a description, while
 * blkid, lsblk and smartctl are queried again for each kept disk. The removable flag then drives
 * the system-disk, disk-type and media-type helpers. Health is always reported as "OK" and boot
 * disk as 0.
 */
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

public class LinuxStorageInfo : IStorageInfo
{
    private readonly ISystemInfo _systemInfo;
    private readonly IFdiskParser _fdiskParser;
    private readonly IDfParser _dfParser;
    private readonly IBlkIdParser _blkIdParser;
    private readonly ILsblkParser _lsblkParser;
    private readonly ILshwDiskParser _lshwParser;
    private readonly ISmartctlParser _smartCtlParser;

    /// <summary>
    /// Each dependency is null-checked before any field is set, so a partly built instance is never
    /// left behind.
    /// </summary>
    public LinuxStorageInfo(ISystemInfo systemInfo,
        IFdiskParser fdiskParser,
        IDfParser dfParser,
        IBlkIdParser blkIdParser,
        ILsblkParser lsblkParser,
        ILshwDiskParser lshwParser,
        ISmartctlParser smartCtlParser)
    {
        ArgumentNullException.ThrowIfNull(systemInfo);
        ArgumentNullException.ThrowIfNull(fdiskParser);
        ArgumentNullException.ThrowIfNull(dfParser);
        ArgumentNullException.ThrowIfNull(blkIdParser);
        ArgumentNullException.ThrowIfNull(lsblkParser);
        ArgumentNullException.ThrowIfNull(lshwParser);
        ArgumentNullException.ThrowIfNull(smartCtlParser);

        _fdiskParser = fdiskParser;
        _dfParser = dfParser;
        _blkIdParser = blkIdParser;
        _lsblkParser = lsblkParser;
        _systemInfo = systemInfo;
        _lshwParser = lshwParser;
        _smartCtlParser = smartCtlParser;
    }

    public async ValueTask<IEnumerable<UnidadeArmazenamentoModel>> GetStorageUnitsAsync()
    {
        var result = new List<UnidadeArmazenamentoModel>();

        // These three snapshots are searched inside the loop, while the remaining parsers are
        // called once per disk.
        var fdiskInformation = _fdiskParser.GetDiskInfo();
        var dfInformation = _dfParser.GetDiskInfo();
        var lshwInformation = _lshwParser.GetDiskInfo();

        foreach (var disk in fdiskInformation)
        {
            // string.Compare with no options compares case-sensitively and returns 0 on equality,
            // and the first match wins. An fdisk device with no df entry is skipped entirely.
            var info = dfInformation.FirstOrDefault(x => string.Compare(disk.Device, x.FileSystem) == 0);

            if (info != null)
            {
                var fileSystem = _blkIdParser.GetDiskFormat(disk.Device);

                // These defaults stand when lshw has no matching entry: a fixed drive with an
                // empty description.
                var type = DriveType.Fixed;
                // Capacity is df's used plus available space, so 30 used and 70 available gives
                // 100 in whatever unit the df parser reports.
                var capacity = info.UsedSpace + info.AvailableSpace;
                string description = string.Empty;

                // An lshw entry matches when the device starts with any of its names, so the name
                // "/dev/sda" matches "/dev/sda1". The first matching entry in list order is used.
                var lshwInfo = lshwInformation.FirstOrDefault(x => x.Names.Any(y => disk.Device.StartsWith(y)));

                if (lshwInfo != null)
                {
                    if (lshwInfo.Capabilities.Contains("removable"))
                    {
                        type = DriveType.Removable;
                    }

                    description = lshwInfo.Description;
                }

                // The same removable flag feeds GetSystemDisk, GetDiskType and GetMediaType, so
                // their results stay consistent with one another.
                var disc = GetSystemDisk(disk.Type, type == DriveType.Removable);
                var ssd = GetDiskType(disk.Device, type == DriveType.Removable);
                // Partitions are counted on the root device, not on the partition itself.
                var partitionsQty = _fdiskParser.GetFdiskPartitionCount(disk.RootDevice);
                var diskLabel = _blkIdParser.GetDiskLabel(disk.Device);
                var partitionUUID = _lsblkParser.GetPartitionUUID(disk.Device);
                var interfaceType = _lsblkParser.GetDiskInterfaceType(disk.Device);
                var vendor = _lsblkParser.GetVendor(disk.Device);
                var mediaType = GetMediaType(type == DriveType.Removable);
                // Here the sector total is heads times cylinders, so 255 heads and 1000 cylinders
                // give 255000. The result is 0 when fdisk reported no geometry.
                var totalSectors = (ulong)(disk.Geometry != null ? disk.Geometry.Heads * disk.Geometry.Cylinders : 0);
                var model = _lsblkParser.GetModel(disk.Device);
                var locationInfo = disk.Device;
                var serial = _lsblkParser.GetSerial(disk.Device);
                var friendlyName = description;
                // This await runs inside the loop, so smartctl is queried one disk at a time.
                var firmware = await _smartCtlParser.GetFirmwareAsync(disk.Device);

                // Arguments are positional, and the trailing comments give the meaning of each
                // constructor slot. Geometry-derived strings fall back to "0" when there is no
                // geometry.
                var unit = new UnidadeArmazenamentoModel(partitionUUID, //id
                        interfaceType, //interfaceType
                        vendor, //scsiPort ≈ vendor
                        mediaType,
                        model,
                        locationInfo,//totalCylinders ≈ locationInfo
                        partitionsQty,
                        serial,
                        friendlyName,
                        firmware, // firmware
                        capacity.FormattedByteToGB(), //capacityGB
                        "OK", //healthStatus
                        _systemInfo.GetComputerName(), //deviceHostName
                        (disk.Geometry?.Cylinders ?? 0).ToString(), //partitionCylinders
                        disk.Sectors.ToString(), //partitionSectors
                        totalSectors.ToString(), //partitionsSectors
                        (disk.Geometry?.Heads ?? 0).ToString(), //partitionsHeads
                        ssd, //diskType
                        diskLabel, //partitionName
                        disc, //systemDisk
                        type, //locationType
                        0, //bootDisk
                        fileSystem, //format
                        disk.Device, //uniqueId
                        (disk.Geometry?.Heads ?? 0).ToString(), //totalHeads
                        info.UsedSpace, //used
                        info.AvailableSpace//unused
                    );

                result.Add(unit);
            }
        }

        return result;
    }

    /// <summary>
    /// The "Linux" check comes first, so a removable disk whose fdisk type contains "Linux" is
    /// reported as Linux rather than USB. The match is case-sensitive.
    /// </summary>
    private SystemDisk GetSystemDisk(string diskType, bool isRemovable)
    {
        SystemDisk disk = SystemDisk.None;

        if (diskType.Contains("Linux"))
        {
            disk = SystemDisk.Linux;
        }
        else if (isRemovable)
        {
            disk = SystemDisk.USB;
        }

        return disk;
    }

    /// <summary>
    /// Removable drives are reported as USB and never probed for SSD; fixed drives are SSD
    /// or HDD per lsblk.
    /// </summary>
    private DiskType GetDiskType(string disk, bool isRemovable)
    {
        DiskType diskType = DiskType.USB;

        if (!isRemovable)
        {
            diskType = _lsblkParser.IsSSD(disk) ? DiskType.SSD : DiskType.HDD;
        }

        return diskType;
    }

    /// <summary>
    /// Only two literal strings are possible here, picked by the removable flag.
    /// </summary>
    private string GetMediaType(bool isRemovable)
    {
        var mediaType = isRemovable ? "Removable media" : "Fixed hard disk media";
        return mediaType;
    }
}
