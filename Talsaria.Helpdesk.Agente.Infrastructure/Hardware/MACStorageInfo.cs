/*
 * Builds the storage inventory on macOS by joining several parsed sources. Each parsed storage
 * unit gets diskutil details by its BSD name, then is matched first to a disk whose model equals
 * the unit's device name, and failing that to a USB device that has a volume at the same mount
 * point. The match decides the interface, serial, firmware, disk type, partition count and SMART
 * data. Partition counts come from running diskutil per device. Units that are disk images or lack
 * a volume UUID are dropped at the end through an overridable filter.
 */
using System.IO;
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC;
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware
{
    [SupportedOSPlatform("MacOS")]
    public class MACStorageInfo : IStorageInfo
    {
        /// <summary>
        /// Placeholder passed to the five measure arguments of the model that this collector has no
        /// source for.
        /// </summary>
        private const string NOT_AVAILABLE_MEASURE = "0";
        private readonly IMACDiskDataTypeParser _macDiskDataTypeParser;
        private readonly IMACDiskUtilInfoParser _macDiskUtilInfoParser;
        private readonly IMACStorageDataTypeParser _macStorageDataTypeParser;
        private readonly IMACUSBDataTypeParser _macUSBDataTypeParser;
        private readonly IMACSmartctlDataCollector _macSmartctlDataCollector;
        private readonly ISystemInfo _systemInfo;
        private readonly IProcessHelper _processHelper;
        private readonly ILogger<MACStorageInfo> _logger;

        public MACStorageInfo(IMACDiskDataTypeParser macDiskDataTypeParser, IMACDiskUtilInfoParser macDiskUtilInfoParser, IMACStorageDataTypeParser macStorageDataTypeParser, IMACUSBDataTypeParser macUSBDataTypeParser, IMACSmartctlDataCollector mACSmartctlDataCollector, ISystemInfo systemInfo, IProcessHelper processHelper, ILogger<MACStorageInfo> logger)
        {
            ArgumentNullException.ThrowIfNull(macDiskDataTypeParser);
            ArgumentNullException.ThrowIfNull(macDiskUtilInfoParser);
            ArgumentNullException.ThrowIfNull(macStorageDataTypeParser);
            ArgumentNullException.ThrowIfNull(macUSBDataTypeParser);
            ArgumentNullException.ThrowIfNull(mACSmartctlDataCollector);
            ArgumentNullException.ThrowIfNull(systemInfo);
            ArgumentNullException.ThrowIfNull(processHelper);
            ArgumentNullException.ThrowIfNull(logger);

            _macDiskDataTypeParser = macDiskDataTypeParser;
            _macDiskUtilInfoParser = macDiskUtilInfoParser;
            _macStorageDataTypeParser = macStorageDataTypeParser;
            _macUSBDataTypeParser = macUSBDataTypeParser;
            _macSmartctlDataCollector = mACSmartctlDataCollector;
            _systemInfo = systemInfo;
            _processHelper = processHelper;
            _logger = logger;
        }

        /// <summary>
        /// Runs synchronously and returns an already completed ValueTask, so every parser and
        /// diskutil call happens on the caller's thread.
        /// </summary>
        public ValueTask<IEnumerable<UnidadeArmazenamentoModel>> GetStorageUnitsAsync()
        {
            var storages = new List<UnidadeArmazenamentoModel>();
            var disks = _macDiskDataTypeParser.GetDisks();
            var parsedStorageUnits = _macStorageDataTypeParser.ParseStorageUnits();
            // USB devices are nested, so each bus's devices are flattened into one list before any
            // mount-point lookup.
            var orderedUSBDevices = _macUSBDataTypeParser.GetUSBBuses().SelectMany(x => x.Devices.SelectMany(y => y.FlattenDeviceList())).ToList();

            foreach (MACStorageDataType storage in parsedStorageUnits)
            {
                DriveType driveType = DriveType.Fixed;
                DiskType type = DiskType.Unespecified;
                string interfaceType = string.Empty;
                string manufacturer = string.Empty;
                string firmware = string.Empty;
                string serialNumber = string.Empty;
                // These defaults stay in place for a unit that matches neither a disk nor a USB
                // volume: fixed drive, unspecified type, empty strings and a SMART status of "OK".
                string SMARTStatus = "OK";
                string deviceIdentifier = string.Empty;
                bool removable = false;
                int partitionsCount = 0;
                ISmartAttributes? smartAttributes = null;
                MACDiskUtilInfo utilInfo = _macDiskUtilInfoParser.ParseData(storage.BSDName);
                // Matches by model name against the unit's device name, so two units with the same
                // device name both take the first matching disk.
                MACDiskDataType? disk = disks.FirstOrDefault(x => x.Model == storage.DeviceName);
                // Taken from diskutil for every unit, whether or not a disk or USB match is found.
                deviceIdentifier = utilInfo.DeviceIdentifier;
                if (disk != null)
                {
                    interfaceType = disk.InterfaceType;
                    firmware = disk.Firmware;
                    serialNumber = disk.SerialNumber;
                    // SSD or HDD is decided only for matched disks; USB units become USB and
                    // unmatched units stay unspecified.
                    type = utilInfo.IsSolidState ? DiskType.SSD : DiskType.HDD;
                    partitionsCount = GetPartitionsCount(disk.BSDName);
                    SMARTStatus = disk.SMARTStatus;
                    smartAttributes = _macSmartctlDataCollector.GetSmartData(disk.BSDName);
                }
                else
                {
                    // Takes the first flattened USB device that has any volume mounted at this
                    // unit's mount point.
                    var mACUSBDevice = orderedUSBDevices.FirstOrDefault(x => x.Volumes.Any(y => y.MountPoint == storage.MountPoint));
                    if (mACUSBDevice != null)
                    {
                        // First cannot throw here because the Any test above found a volume with
                        // the same mount point.
                        var volume = mACUSBDevice.Volumes.First(x => x.MountPoint == storage.MountPoint);
                        removable = true;
                        interfaceType = "USB";
                        driveType = DriveType.Removable;
                        manufacturer = mACUSBDevice.Manufacturer;
                        firmware = mACUSBDevice.Version;
                        serialNumber = mACUSBDevice.SerialNumber;
                        type = DiskType.USB;
                        // Counts partitions on the volume's BSD name rather than the unit's.
                        partitionsCount = GetPartitionsCount(volume.BSDName);
                    }
                }
                // The device identifier fills two slots, and used space is derived as total minus
                // free; for example, 500 total and 200 free bytes give 300 used.
                var storageModel = new UnidadeArmazenamentoModel(
                    storage.VolumeUUID,
                    interfaceType,
                    manufacturer,
                    GetMediaType(removable),
                    storage.DeviceName,
                    deviceIdentifier,
                                partitionsCount,
                    serialNumber,
                    storage.MediaName,
                    firmware,
                    storage.TotalSpace.FormattedByteToGB(),
                    SMARTStatus,
                    _systemInfo.GetComputerName(),
                    NOT_AVAILABLE_MEASURE,
                    NOT_AVAILABLE_MEASURE,
                    NOT_AVAILABLE_MEASURE,
                    NOT_AVAILABLE_MEASURE,
                    type,
                    storage.VolumeName,
                    disk != null ? SystemDisk.Mac : removable ? SystemDisk.USB : SystemDisk.None,
                    driveType,
                    0,
                    storage.FileSystem,
                    deviceIdentifier,
                    NOT_AVAILABLE_MEASURE,
                    storage.TotalSpace - storage.FreeSpace,
                    storage.FreeSpace,
                    smartAttributes);

                // The model is built for every unit, and only the filter decides whether it is
                // returned.
                if (IncludeInResult(storage))
                    storages.Add(storageModel);
            }

            return ValueTask.FromResult<IEnumerable<UnidadeArmazenamentoModel>>(storages);
        }

        private string GetMediaType(bool isRemovable)
        {
            return isRemovable ? "Removable media" : "Fixed hard disk media";
        }

        private int GetPartitionsCount(string device)
        {
            // Only the standard output is kept; the other two out values are discarded.
            _processHelper.LaunchProcess("diskutil", $"list /dev/{device}", -1, out string output, out _, out _);
            // Counts the non-empty output lines and subtracts three lines that are not counted as
            // partitions; for example, six non-empty lines give 3.
            return output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Length - 3;
        }

        /// <summary>
        /// Virtual so a subclass can change the filter; here, units reported with the "Disk Image"
        /// protocol or with a null or empty volume UUID are left out.
        /// </summary>
        protected virtual bool IncludeInResult(MACStorageDataType storage)
        {
            return storage.Protocol != "Disk Image" && !string.IsNullOrEmpty(storage.VolumeUUID);
        }
    }
}
