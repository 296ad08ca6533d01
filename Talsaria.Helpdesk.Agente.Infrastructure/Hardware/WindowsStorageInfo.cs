using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Windows;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Management;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

/// <summary>
/// One unit per logical disk, with the data of the physical disk that holds it, all read from
/// WMI: Win32_DiskDrive, its partitions and their logical disks.
/// </summary>
[SupportedOSPlatform("Windows")]
[ExcludeFromCodeCoverage]
public class WindowsStorageInfo : IStorageInfo
{
    private const string SCOPE = @"root\CIMV2";

    private readonly IWMI _wmi;
    private readonly ISSDChecker _ssdChecker;
    private readonly ILogger<WindowsStorageInfo> _logger;

    public WindowsStorageInfo(IWMI wmi, ISSDChecker ssdChecker, ILogger<WindowsStorageInfo> logger)
    {
        ArgumentNullException.ThrowIfNull(wmi);
        ArgumentNullException.ThrowIfNull(ssdChecker);
        ArgumentNullException.ThrowIfNull(logger);

        _wmi = wmi;
        _ssdChecker = ssdChecker;
        _logger = logger;
    }

    public async ValueTask<IEnumerable<UnidadeArmazenamentoModel>> GetStorageUnitsAsync()
    {
        var result = new List<UnidadeArmazenamentoModel>();

        try
        {
            var systemDrive = Environment.GetEnvironmentVariable("SystemDrive") ?? "C:";

            using (var disks = _wmi.SearchItens("SELECT * FROM Win32_DiskDrive", SCOPE))
                foreach (ManagementObject disk in disks)
                {
                    var deviceId = disk["DeviceID"]?.ToString();
                    var diskType = await GetDiskTypeAsync(disk, deviceId);

                    foreach (var logicalDisk in GetLogicalDisks(deviceId))
                    {
                        var name = logicalDisk["DeviceID"]?.ToString();
                        var size = Convert.ToUInt64(logicalDisk["Size"] ?? 0);
                        var free = Convert.ToUInt64(logicalDisk["FreeSpace"] ?? 0);
                        var driveType = (DriveType)Convert.ToInt32(logicalDisk["DriveType"] ?? 0);

                        var systemDisk = string.Equals(name, systemDrive, StringComparison.OrdinalIgnoreCase)
                            ? SystemDisk.Windows
                            : driveType == DriveType.Removable ? SystemDisk.USB : SystemDisk.None;

                        result.Add(new UnidadeArmazenamentoModel(
                            logicalDisk["VolumeSerialNumber"]?.ToString(),
                            disk["InterfaceType"]?.ToString(),
                            disk["Manufacturer"]?.ToString(),
                            disk["MediaType"]?.ToString(),
                            disk["Model"]?.ToString(),
                            name,
                            Convert.ToInt32(disk["Partitions"] ?? 0),
                            disk["SerialNumber"]?.ToString()?.Trim(),
                            disk["Description"]?.ToString(),
                            disk["FirmwareRevision"]?.ToString(),
                            size.FormattedByteToGB(),
                            disk["Status"]?.ToString(),
                            disk["SystemName"]?.ToString(),
                            disk["TotalCylinders"]?.ToString(),
                            disk["TotalSectors"]?.ToString(),
                            disk["TotalTracks"]?.ToString(),
                            disk["TracksPerCylinder"]?.ToString(),
                            diskType,
                            logicalDisk["VolumeName"]?.ToString(),
                            systemDisk,
                            driveType,
                            Convert.ToInt32(disk["Index"] ?? 0),
                            logicalDisk["FileSystem"]?.ToString(),
                            disk["Caption"]?.ToString(),
                            disk["TotalHeads"]?.ToString(),
                            size - free,
                            free));
                    }
                }
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_GET_DISK_DRIVES);
        }

        return result;
    }

    /// <summary>
    /// Logical disks of a physical disk, through its partitions.
    /// </summary>
    private IEnumerable<ManagementObject> GetLogicalDisks(string diskDeviceId)
    {
        var logicalDisks = new List<ManagementObject>();

        // WQL strings take the backslashes of \\.\PHYSICALDRIVE0 doubled.
        using (var partitions = _wmi.SearchItens($"ASSOCIATORS OF {{Win32_DiskDrive.DeviceID='{diskDeviceId.Replace("\\", "\\\\")}'}} WHERE AssocClass = Win32_DiskDriveToDiskPartition", SCOPE))
            foreach (ManagementObject partition in partitions)
            {
                using var logical = _wmi.SearchItens($"ASSOCIATORS OF {{Win32_DiskPartition.DeviceID='{partition["DeviceID"]}'}} WHERE AssocClass = Win32_LogicalDiskToPartition", SCOPE);
                logicalDisks.AddRange(logical.Cast<ManagementObject>());
            }

        return logicalDisks;
    }

    /// <summary>
    /// USB disks are not asked; a fixed disk is an SSD when it reports no seek penalty or a
    /// non-rotating medium.
    /// </summary>
    private async Task<DiskType> GetDiskTypeAsync(ManagementObject disk, string deviceId)
    {
        try
        {
            if (string.Equals(disk["InterfaceType"]?.ToString(), "USB", StringComparison.OrdinalIgnoreCase))
                return DiskType.USB;

            return _ssdChecker.HasNoSeekPenalty(deviceId) || _ssdChecker.HasNominalMediaRotationRate(deviceId) ? DiskType.SSD : DiskType.HDD;
        }
        catch (Exception ex)
        {
            await _logger.LogErrorAndSaveToDB(ex, Resources.MSG_FAILED_GET_DISK_TYPE);
        }

        return DiskType.Unespecified;
    }
}
