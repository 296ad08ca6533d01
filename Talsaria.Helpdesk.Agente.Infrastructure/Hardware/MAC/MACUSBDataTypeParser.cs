/*
 * Builds a tree of USB bus controllers, devices, nested sub-devices and volumes from the indented
 * text of system_profiler's USB report. GetUSBBuses walks the lines once and uses each line's
 * leading-whitespace count to tell a device name from device properties, volume captions and
 * volume properties. Each finished device goes to SetUSBDevice, which files it under its bus or
 * under the last device at the nearest shallower indent. Volume properties are stored through a
 * label-to-setter table filled in the constructor.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC;

[SupportedOSPlatform("MacOS")]
public class MACUSBDataTypeParser : IMACUSBDataTypeParser
{
    #region Private Fields

    private readonly IProcessHelper _processHelper;
    /// <summary>
    /// Maps a volume property label, exactly as it appears before its first colon, to the setter
    /// that stores its value on the current volume. Labels with no entry are ignored.
    /// </summary>
    private Dictionary<string, Action<string, MACUSBVolumeInfo>> _volumeInfoActionsDictionary;

    #endregion Private Fields

    #region Public Constructors

    public MACUSBDataTypeParser(IProcessHelper processHelper)
    {
        ArgumentNullException.ThrowIfNull(processHelper);
        _processHelper = processHelper;
        _volumeInfoActionsDictionary = new Dictionary<string, Action<string, MACUSBVolumeInfo>>();
        SetDefaultActions();
    }

    #endregion Public Constructors

    #region Private Methods

    private void SetDefaultActions()
    {
        SetVolume("Capacity", (value, disk) => disk.Capacity = GetStorageInfo(value));
        SetVolume("Free", (value, disk) => disk.Free = GetStorageInfo(value));
        SetVolume("File System", (value, disk) => disk.FileSystem = value);
        SetVolume("Volume UUID", (value, disk) => disk.VolumeUUID = value);
        SetVolume("Mount Point", (value, disk) => disk.MountPoint = value);
        SetVolume("BSD Name", (value, disk) => disk.BSDName = value);
    }

    private void SetVolume(string propertyName, Action<string, MACUSBVolumeInfo> action)
    {
        _volumeInfoActionsDictionary[propertyName] = action;
    }
    #endregion Private Methods

    #region Public Methods

    public IEnumerable<MACBusController> GetUSBBuses()
    {
        // Keyed by bus and indent. Each list holds the devices whose name lines had that indent,
        // and the last entry in a list is the parent for deeper devices.
        Dictionary<(MACBusController, int), List<MACUSBDevice>> usbDevices = new Dictionary<(MACBusController, int), List<MACUSBDevice>>();
        List<MACBusController> busControllers = new List<MACBusController>();
        MACBusController? currentBusController = null;
        MACUSBDevice? currentUSBdevice = null;
        MACUSBVolumeInfo? currentUSBVolume = null;
        int previousIdentLevel = 0;
        int previousLineIdentLevel = 0;
        // int.MaxValue means unset: no indent is below it for the device-name test, and none
        // exceeds it for the volume test.
        int vendorIdLineIndentLevel = int.MaxValue;
        int volumesLineIndentLevel = int.MaxValue;
        _processHelper.LaunchProcess("system_profiler", "SPUSBDataType", -1, out string output, out _, out _, new Dictionary<string, string> { { "LANG", "C" } });
        // Only trailing whitespace is trimmed because leading spaces carry the nesting. The first
        // two lines are skipped whatever they contain.
        var splittedLines = output.Split('\n')
            .Select(x => x.TrimEnd())
            .Skip(2);

        foreach (string line in splittedLines)
        {

            previousIdentLevel = line.TakeWhile(x => char.IsWhiteSpace(x)).Count();
            // A device is filed only when the next device, bus or end of output appears, so the
            // open device must be flushed into the previous bus first.
            if (line.EndsWith("Bus:")) // New System Bus Section
            {
                if (currentBusController != null)
                {
                    SetUSBDevice(usbDevices, currentBusController, ref currentUSBdevice, previousLineIdentLevel);
                    busControllers.Add(currentBusController);
                }
                currentBusController = new MACBusController();
            }
            else
            {
                if (currentBusController != null)
                {
                    if (line.Contains("Host Controller Driver:"))
                    {
                        currentBusController.HostControllerDriver = line.Replace("Host Controller Driver:", string.Empty).Trim();
                    }
                    else if (line.EndsWith(":") && previousIdentLevel < vendorIdLineIndentLevel)
                    {
                        SetUSBDevice(usbDevices, currentBusController, ref currentUSBdevice, previousLineIdentLevel);
                        currentUSBdevice = new MACUSBDevice();
                        currentUSBdevice.DeviceName = line.Substring(0, line.Length - 1).Trim();
                        previousLineIdentLevel = previousIdentLevel;
                    }
                    else if (currentUSBdevice != null)
                    {
                        string trimline = line.Trim();
                        if (trimline.StartsWith("Vendor ID:"))
                        {
                            vendorIdLineIndentLevel = previousIdentLevel;
                            currentUSBdevice.VendorId = ExtractUSBVendor(trimline);
                        }
                        if (trimline.StartsWith("Serial Number:"))
                        {
                            currentUSBdevice.SerialNumber = trimline.Replace("Serial Number:", string.Empty).Trim();
                        }
                        if (trimline.StartsWith("Manufacturer:"))
                        {
                            currentUSBdevice.Manufacturer = trimline.Replace("Manufacturer:", string.Empty).Trim();
                        }
                        if (trimline.Contains("Removable Media: Yes"))
                        {
                            currentUSBdevice.IsRemovable = true;
                        }
                        if (trimline.StartsWith("Version:"))
                        {
                            currentUSBdevice.Version = trimline.Replace("Version:", string.Empty).Trim();
                        }
                        if (trimline.StartsWith("Volumes:"))
                        {
                            volumesLineIndentLevel = previousIdentLevel;
                        }
                        else if (previousIdentLevel > volumesLineIndentLevel)
                        {
                            // With "Volumes:" at indent 10, a line at 12 is a volume caption with
                            // its trailing colon dropped. A line at 14 is a property of that
                            // volume, and other depths are ignored.
                            if (previousIdentLevel == (volumesLineIndentLevel + 2))
                            {
                                currentUSBVolume = new MACUSBVolumeInfo();
                                currentUSBVolume.Caption = trimline.Substring(0, trimline.Length - 1);
                                currentUSBdevice.AddVolume(currentUSBVolume);
                            }
                            else if (previousIdentLevel == (volumesLineIndentLevel + 4))
                            {
                                // Rejoining everything after the first colon keeps values that
                                // contain colons. For example, "Capacity: 16 GB (16,000,000,000
                                // bytes)" gives the label "Capacity" and the rest as the value. A
                                // line with nothing after its colon is skipped.
                                string[] splits = trimline.Split(':', StringSplitOptions.RemoveEmptyEntries);
                                if (splits.Length < 2)
                                {
                                    continue;
                                }

                                string name = splits[0];
                                string value = string.Join(':', splits.Skip(1)).Trim();
                                if (!_volumeInfoActionsDictionary.ContainsKey(name))
                                {
                                    continue;
                                }

                                _volumeInfoActionsDictionary[name].Invoke(value, currentUSBVolume);
                            }
                        }
                        else
                        {
                            // A line no deeper than the Volumes line ends the volume list, so
                            // later lines are not read as volume data.
                            volumesLineIndentLevel = int.MaxValue;
                        }
                    }
                }
                // Blank lines separate device entries. Clearing the Vendor ID indent lets the next
                // device name be recognised at any depth, including a nested device deeper than
                // the previous device's properties.
                if (string.IsNullOrEmpty(line))
                {
                    vendorIdLineIndentLevel = int.MaxValue;
                }
            }
        }
        if (currentBusController != null)
        {
            SetUSBDevice(usbDevices, currentBusController, ref currentUSBdevice, previousLineIdentLevel);
            busControllers.Add(currentBusController);
        }
        return busControllers;
    }

    private void SetUSBDevice(Dictionary<(MACBusController, int), List<MACUSBDevice>> dictionary, MACBusController currentBusController, ref MACUSBDevice? currentUSBdevice, int identSize)
    {
        if (currentUSBdevice == null)
        {
            return;
        }
        // Picks the deepest stored level on this bus that is still shallower than the device,
        // which is its nearest parent level. If none exists, FirstOrDefault returns the default
        // tuple, which is never stored, so the device goes to the bus top level. For example, with
        // levels 8 and 12 stored, a device at 12 gets level 8, while one at 8 gets none.
        var closestInSizeKey = dictionary.Keys
            .OrderByDescending(x => x.Item2)
            .FirstOrDefault(x => x.Item1 == currentBusController && x.Item2 < identSize);
        if (dictionary.ContainsKey(closestInSizeKey))
        {
            if (dictionary[closestInSizeKey].Any())
            {
                // Adding as child to the last
                dictionary[closestInSizeKey].Last().AddSubDevice(currentUSBdevice);
                // The child also starts or extends its own level so deeper devices can attach to it.
                var ownLevelKey = (currentBusController, identSize);
                if (!dictionary.ContainsKey(ownLevelKey))
                {
                    dictionary[ownLevelKey] = new List<MACUSBDevice>();
                }
                dictionary[ownLevelKey].Add(currentUSBdevice);
            }
        }
        else
        {
            // Replaces any earlier list at this level, so the newest top-level device becomes the
            // parent for deeper devices that follow.
            closestInSizeKey = (currentBusController, identSize);
            currentBusController.AddDevice(currentUSBdevice);
            dictionary[closestInSizeKey] = new List<MACUSBDevice> { currentUSBdevice };
        }
        // Clearing the caller's variable through ref stops a later flush from filing the same
        // device twice.
        currentUSBdevice = null;
    }

    private string ExtractUSBVendor(string vendorIdLine)
    {
        // Greedy matching captures the text inside the last parentheses, so "Vendor ID: 0x1234
        // (Example Corp)" yields "Example Corp". If there is no match, an empty string is
        // returned.
        Regex vendorRegex = new Regex(@".* \((.*)\)\s*");
        string vendor = string.Empty;
        var match = vendorRegex.Match(vendorIdLine);
        if (match.Success && match.Groups.Count > 1)
        {
            vendor = match.Groups[1].Value;
        }
        return vendor;
    }

    private ulong GetStorageInfo(string value)
    {
        ulong size = 0;
        // Keeps only the digits of the parenthesised byte count, so "16 GB (16,000,000,000 bytes)"
        // yields 16000000000. With no match, or a number that is unparsable or too large, the
        // result is zero.
        Regex regex = new Regex(@".* \((.*) bytes\)");
        var match = regex.Match(value);
        if (match.Success && match.Groups.Count > 1)
        {
            ulong.TryParse(Regex.Replace(match.Groups[1].Value, "[^0-9]", ""), out size);
        }
        return size;
    }
    #endregion Public Methods
}
