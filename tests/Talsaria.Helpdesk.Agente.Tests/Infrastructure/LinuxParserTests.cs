using System.IO.Abstractions.TestingHelpers;
using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.OSInfo;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Infrastructure.Hardware;
using Talsaria.Helpdesk.Agente.Infrastructure.Hardware.Linux;
using Talsaria.Helpdesk.Agente.Infrastructure.Services;

namespace Talsaria.Helpdesk.Agente.Tests.Infrastructure;

/// <summary>
/// The Linux parsers and readers on the outputs that the commands and /proc files give on a real
/// machine (a laptop with an NVMe disk and a USB stick).
/// </summary>
[Collection(AgentEnvironment.Collection)]
public class LinuxParserTests
{
    private sealed record Run(string Command, string Output, int ExitCode = 0, string Error = "");

    private readonly List<string> _launched = new();

    /// <summary>
    /// A process helper that answers each command line ("tool args") with its output; a command it
    /// does not know prints nothing and exits with 1, as a missing tool would.
    /// </summary>
    private IProcessHelper Commands(params Run[] runs)
    {
        var helper = Substitute.For<IProcessHelper>();
        helper.LaunchProcess(default, default, default, out _, out _, out _, default, default)
            .ReturnsForAnyArgs(call =>
            {
                var command = $"{call.ArgAt<string>(0)} {call.ArgAt<string>(1)}".Trim();
                _launched.Add(command);
                var run = runs.FirstOrDefault(x => x.Command == command) ?? new Run(command, string.Empty, 1);
                call[3] = run.Output.Length == 0 ? string.Empty : run.Output.ReplaceLineEndings("\n") + "\n";
                call[4] = run.Error;
                call[5] = run.ExitCode;
                return true;
            });
        return helper;
    }

    private static ISystemInfo SystemInfo(bool isVirtualMachine = false)
    {
        var systemInfo = Substitute.For<ISystemInfo>();
        systemInfo.GetUserNameAsync().Returns(new ValueTask<string>("maria"));
        systemInfo.GetComputerName().Returns("estacao-07");
        systemInfo.IsVirtualMachineAsync().Returns(new ValueTask<bool>(isVirtualMachine));
        return systemInfo;
    }

    private const string Df = """
        Filesystem     1K-blocks     Used Available Use% Mounted on
        udev             8054380        0   8054380   0% /dev
        tmpfs            1617552     2092   1615460   1% /run
        /dev/nvme0n1p2 490617784 73421340 392200100  16% /
        /dev/nvme0n1p1    523248     6220    517028   2% /boot/efi
        /dev/sdb        15006688  4193920  10812768  28% /media/maria/Backup Fotos
        """;

    private const string Fdisk = """
        Disk /dev/nvme0n1: 476.94 GiB, 512110190592 bytes, 1000215216 sectors
        Disk model: SAMSUNG MZVLB512HBJQ-000L7
        Units: sectors of 1 * 512 = 512 bytes
        Sector size (logical/physical): 512 bytes / 512 bytes
        I/O size (minimum/optimal): 512 bytes / 512 bytes
        Disklabel type: gpt
        Disk identifier: 2C1F4A5E-7D3B-4E61-9F0A-6B8C2D1E3F40

        Device           Start       End   Sectors   Size Type
        /dev/nvme0n1p1    2048   1050623   1048576   512M EFI System
        /dev/nvme0n1p2 1050624 998215679 997165056 475.5G Linux filesystem


        Disk /dev/sdb: 14.32 GiB, 15376318464 bytes, 30031872 sectors
        Disk model: DataTraveler 3.0
        Units: sectors of 1 * 512 = 512 bytes
        Sector size (logical/physical): 512 bytes / 512 bytes
        I/O size (minimum/optimal): 512 bytes / 512 bytes
        """;

    private const string Lshw = """
          *-namespace:0
               description: NVMe disk
               physical id: 0
               logical name: /dev/ng0n1
          *-namespace:1
               description: NVMe disk
               physical id: 1
               bus info: nvme@0:1
               logical name: /dev/nvme0n1
               size: 476GiB (512GB)
               capabilities: gpt-1.00 partitioned partitioned:gpt
               configuration: guid=2c1f4a5e-7d3b-4e61-9f0a-6b8c2d1e3f40 logicalsectorsize=512 sectorsize=512
          *-disk
               description: SCSI Disk
               product: DataTraveler 3.0
               vendor: Kingston
               physical id: 0.0.0
               bus info: scsi@0:0.0.0
               logical name: /dev/sdb
               serial: 60A44C3FAC2BF0A1B9A3
               size: 14GiB (15GB)
               capabilities: removable
             *-medium
                  physical id: 0
                  logical name: /dev/sdb
                  size: 14GiB (15GB)
        """;

    [Fact]
    public async Task StorageUnitsJoinTheFdiskPartitionsWithDfLsblkBlkidLshwAndSmartctl()
    {
        var helper = Commands(
            new Run("fdisk -l", Fdisk),
            new Run("fdisk -l /dev/nvme0n1", Fdisk.Split("\n\n\n")[0]),
            new Run("fdisk -l -u=cylinders /dev/nvme0n1", """
                Disk /dev/nvme0n1: 476.94 GiB, 512110190592 bytes, 1000215216 sectors
                Disk model: SAMSUNG MZVLB512HBJQ-000L7
                Geometry: 64 heads, 32 sectors/track, 488386 cylinders
                Units: cylinders of 2048 * 512 = 1048576 bytes
                """),
            new Run("df -hk", Df),
            new Run("lshw -class disk", Lshw),
            new Run("blkid /dev/nvme0n1p1", "/dev/nvme0n1p1: UUID=\"8C1A-2B3D\" BLOCK_SIZE=\"512\" TYPE=\"vfat\" PARTLABEL=\"EFI System Partition\" PARTUUID=\"5e3f0d2c-01a4-4b7e-8f5d-1c2b3a4d5e6f\""),
            new Run("blkid /dev/nvme0n1p2", "/dev/nvme0n1p2: LABEL=\"sistema\" UUID=\"0b7f6c2e-91d4-4a3b-8e5f-7a6b5c4d3e2f\" BLOCK_SIZE=\"4096\" TYPE=\"ext4\" PARTUUID=\"3f2a9c1e-8b1d-4c55-9a7e-2d0c6b1f4e21\""),
            new Run("blkid /dev/sdb", "/dev/sdb: SEC_TYPE=\"msdos\" LABEL=\"BACKUP\" UUID=\"1A2B-3C4D\" BLOCK_SIZE=\"512\" TYPE=\"vfat\""),
            new Run("lsblk -ndo PKNAME /dev/nvme0n1p1", "nvme0n1"),
            new Run("lsblk -ndo PKNAME /dev/nvme0n1p2", "nvme0n1"),
            new Run("lsblk -o PARTUUID /dev/nvme0n1p1", "PARTUUID\n5e3f0d2c-01a4-4b7e-8f5d-1c2b3a4d5e6f"),
            new Run("lsblk -o PARTUUID /dev/nvme0n1p2", "PARTUUID\n3f2a9c1e-8b1d-4c55-9a7e-2d0c6b1f4e21"),
            new Run("lsblk -o PARTUUID /dev/sdb", "PARTUUID\n        "),
            new Run("lsblk -o ROTA /dev/nvme0n1p1", "ROTA\n   0"),
            new Run("lsblk -o ROTA /dev/nvme0n1p2", "ROTA\n   0"),
            new Run("lsblk -o TRAN /dev/nvme0n1", "TRAN\nnvme\n    \n    "),
            new Run("lsblk -o TRAN /dev/sdb", "TRAN\nusb"),
            new Run("lsblk -o VENDOR /dev/nvme0n1", "VENDOR\n      \n      \n      "),
            new Run("lsblk -o VENDOR /dev/sdb", "VENDOR\nKingston"),
            new Run("lsblk -o MODEL /dev/nvme0n1", "MODEL\nSAMSUNG MZVLB512HBJQ-000L7\n\n"),
            new Run("lsblk -o MODEL /dev/sdb", "MODEL\nDataTraveler 3.0"),
            new Run("lsblk -o SERIAL /dev/nvme0n1", "SERIAL\nS4GTNX0N123456\n\n"),
            new Run("lsblk -o SERIAL /dev/sdb", "SERIAL\n60A44C3FAC2BF0A1B9A3"),
            new Run("smartctl --xall /dev/nvme0n1p2", """
                smartctl 7.3 2022-02-28 r5338 [x86_64-linux-6.1.0-18-amd64] (local build)
                === START OF INFORMATION SECTION ===
                Model Number:                       SAMSUNG MZVLB512HBJQ-000L7
                Serial Number:                      S4GTNX0N123456
                Firmware Version:                   5M2QEXF7
                """),
            new Run("smartctl --xall /dev/sdb", """
                smartctl 7.3 2022-02-28 r5338 [x86_64-linux-6.1.0-18-amd64] (local build)

                /dev/sdb: Unknown USB bridge [0x0951:0x1666 (0x110)]
                Please specify device type with the -d option.
                """, 1));

        var storage = new LinuxStorageInfo(SystemInfo(), new FdiskParser(helper), new DfParser(helper), new BlkIdParser(helper),
            new LsblkParser(helper), new LshwDiskParser(helper), new SmartctlParser(helper, NullLogger<SmartctlParser>.Instance));

        var units = (await storage.GetStorageUnitsAsync()).ToList();

        // Each partition fdisk lists and df mounts, and the stick formatted without a partition table.
        Assert.Equal(new[] { "/dev/nvme0n1p1", "/dev/nvme0n1p2", "/dev/sdb" }, units.Select(x => x.Caption));

        var root = units[1];
        Assert.Equal("3f2a9c1e-8b1d-4c55-9a7e-2d0c6b1f4e21", root.Sid);
        Assert.Equal(("nvme", "", "SAMSUNG MZVLB512HBJQ-000L7", "S4GTNX0N123456"), (root.TipoInterface, root.Fabricante, root.Modelo, root.SerialNumber));
        Assert.Equal(("ext4", "sistema", "5M2QEXF7", "NVMe disk"), (root.Formato, root.Rotulo, root.VersaoFirmware, root.Descricao));
        Assert.Equal((DiskType.SSD, DriveType.Fixed, SystemDisk.Linux), (root.TipoDisco, root.TipoDrive, root.SistemaDiscoId));
        Assert.Equal(2, root.Particoes);
        // Sectors of the partition; cylinders, heads and their product from the disk's geometry.
        Assert.Equal(("997165056", "488386", "64", (64 * 488386).ToString()), (root.TotalSetores, root.TotalCilindros, root.TotalHeads, root.TotalTrilhas));
        Assert.Equal(73421340UL * 1024, root.EspacoUtilizado);
        Assert.Equal(392200100UL * 1024, root.EspacoLivre);
        Assert.Equal("estacao-07", root.NomeSistema);
        Assert.Equal(SystemDisk.None, units[0].SistemaDiscoId);
        // A key is read whole: PARTLABEL is no LABEL, and the stick's SEC_TYPE no TYPE.
        Assert.Equal(("vfat", ""), (units[0].Formato, units[0].Rotulo));

        var stick = units[2];
        Assert.Equal((DiskType.USB, DriveType.Removable, SystemDisk.USB, "Removable media"), (stick.TipoDisco, stick.TipoDrive, stick.SistemaDiscoId, stick.TipoMedia));
        Assert.Equal(("usb", "Kingston", "vfat", "BACKUP", "", "30031872"), (stick.TipoInterface, stick.Fabricante, stick.Formato, stick.Rotulo, stick.VersaoFirmware, stick.TotalSetores));
        Assert.Equal(("0", "0"), (stick.TotalCilindros, stick.TotalTrilhas));
        // A removable drive is never asked whether it is an SSD.
        Assert.DoesNotContain("lsblk -o ROTA /dev/sdb", _launched);

        // df: sizes are 1K blocks, and a mount point with a space stays whole.
        var df = new DfParser(helper).GetDiskInfo().ToList();
        Assert.Equal(5, df.Count);
        Assert.Equal(("/dev/sdb", "/media/maria/Backup Fotos", 10812768UL * 1024), (df[4].FileSystem, df[4].MountedOn, df[4].AvailableSpace));
    }

    [Fact]
    public void DisplayParsersReadXrandrModesGlxinfoRenderersAndModuleDates()
    {
        var fileSystem = new MockFileSystem(new Dictionary<string, MockFileData>
        {
            ["/tmp/.X11-unix/X0"] = new MockFileData(string.Empty),
            ["/tmp/.X11-unix/X1"] = new MockFileData(string.Empty),
            ["/lib/modules/6.1.0-18-amd64/updates/dkms/nvidia.ko"] = new MockFileData(string.Empty)
            {
                CreationTime = new DateTimeOffset(2024, 6, 1, 9, 0, 0, TimeSpan.Zero),
                LastWriteTime = new DateTimeOffset(2024, 5, 20, 14, 30, 0, TimeSpan.Zero)
            }
        });
        var helper = Commands(
            new Run("runuser -l maria -c \"xrandr -display :0\"", """
                Screen 0: minimum 8 x 8, current 1920 x 1080, maximum 32767 x 32767
                eDP-1 connected primary 1920x1080+0+0 (normal left inverted right x axis y axis) 344mm x 194mm
                   1920x1080     60.02*+  60.01    59.97    59.96    59.93
                   1680x1050     59.95    59.88
                   1280x1024     60.02
                HDMI-1 disconnected (normal left inverted right x axis y axis)
                """),
            new Run("runuser -l maria -c \"glxinfo -display :0\"", """
                name of display: :0
                display: :0  screen: 0
                direct rendering: Yes
                Extended renderer info (GLX_MESA_query_renderer):
                    Vendor: Intel (0x8086)
                    Device: Mesa Intel(R) UHD Graphics 620 (KBL GT2) (0x5917)
                    Version: 23.2.1
                    Accelerated: yes
                    Video memory: 15820MB
                    Unified memory: yes
                OpenGL vendor string: Intel
                """),
            new Run("runuser -l maria -c \"glxinfo -display :1\"", string.Empty, 1, "Error: unable to open display :1\n"),
            new Run("modinfo nvidia", """
                filename:       /lib/modules/6.1.0-18-amd64/updates/dkms/nvidia.ko
                alias:          char-major-195-*
                version:        535.183.01
                supported:      external
                license:        NVIDIA
                vermagic:       6.1.0-18-amd64 SMP preempt mod_unload modversions
                """));

        var screen = Assert.Single(new XRandrParser(helper, SystemInfo(), fileSystem).GetDisplaysInfo());
        Assert.Equal(("0", "1920 x 1080"), (screen.DisplayName, screen.CurrentResolution));
        Assert.Equal(new[] { "1920 x 1080", "1680 x 1050", "1280 x 1024" }, screen.Resolutions.Select(x => x.Resolution));
        Assert.Equal((60.02f, 59.95f, 60.02f), (screen.GetCurrentRefreshRate(), screen.GetMinRefreshRate(), screen.GetMaxRefreshRate()));

        // Display :1 wrote to stderr, so only :0 is kept.
        var renderer = Assert.Single(new GlxInfoParser(helper, SystemInfo(), fileSystem).ParseGlxInfo());
        Assert.Equal((":0", "0", "Intel", "0x8086"), (renderer.Display, renderer.Screen, renderer.Vendor, renderer.VendorId));
        Assert.Equal(("Mesa Intel(R) UHD Graphics 620 (KBL GT2)", "0x5917", "23.2.1", "15820MB"), (renderer.Device, renderer.DeviceId, renderer.Version, renderer.VideoMemory));

        var modInfo = new ModInfoParser(helper, fileSystem);
        var nvidia = modInfo.GetModInfo("nvidia");
        Assert.Equal(("/lib/modules/6.1.0-18-amd64/updates/dkms/nvidia.ko", "535.183.01"), (nvidia.Filename, nvidia.Version));
        // The earlier of the file's creation and last write.
        Assert.Equal(new DateTimeOffset(2024, 5, 20, 14, 30, 0, TimeSpan.Zero).LocalDateTime, nvidia.Date);
        var unknown = modInfo.GetModInfo("nouveau2");
        Assert.Equal((string.Empty, (DateTime?)null, (string)null), (unknown.Filename, unknown.Date, unknown.Version));
    }

    [Fact]
    public async Task PeripheralsComeFromLsusbInputDevicesLspciAndXdpyinfo()
    {
        var fileSystem = new MockFileSystem(new Dictionary<string, MockFileData>
        {
            ["/tmp/.X11-unix/X0"] = new MockFileData(string.Empty),
            ["usb.ids"] = new MockFileData("# List of USB ID's\n0001  Fry's Electronics\n046d  Logitech, Inc.\n\tc52b  Unifying Receiver\n0c45  Microdia\n\t6366  Webcam Vitade AF\n"),
            ["pci.ids"] = new MockFileData("8086  Intel Corporation\n\t9d71  Sunrise Point-LP HD Audio\n10de  NVIDIA Corporation\n1102  Creative Labs\n"),
            ["/proc/bus/input/devices"] = new MockFileData("""
                I: Bus=0011 Vendor=0001 Product=0001 Version=ab83
                N: Name="AT Translated Set 2 keyboard"
                P: Phys=isa0060/serio0/input0
                H: Handlers=sysrq kbd event3 leds

                I: Bus=0003 Vendor=046d Product=4082 Version=0111
                N: Name="Logitech MX Master 3"
                H: Handlers=sysrq kbd leds event8 mouse2

                I: Bus=0003 Vendor=046d Product=c52b Version=0111
                N: Name="Logitech USB Receiver Mouse"
                H: Handlers=mouse0 event9

                I: Bus=0019 Vendor=0000 Product=0001 Version=0000
                N: Name="Power Button"
                """)
        });
        var helper = Commands(
            new Run("lsusb -v", """

                Bus 002 Device 001: ID 1d6b:0003 Linux Foundation 3.0 root hub
                Device Descriptor:
                  bLength                18
                  bDeviceClass            9 Hub
                  idVendor           0x1d6b Linux Foundation
                  idProduct          0x0003 3.0 root hub
                  iProduct                2 xHCI Host Controller
                  Configuration Descriptor:
                    Interface Descriptor:
                      bInterfaceClass         9 Hub

                Bus 001 Device 004: ID 04f9:0042 Brother Industries, Ltd HL-1110 series
                Device Descriptor:
                  idVendor           0x04f9 Brother Industries, Ltd
                  idProduct          0x0042 HL-1110 series
                  iManufacturer           1 Brother
                  iProduct                2 HL-1110 series
                    Interface Descriptor:
                      bInterfaceClass         7 Printer

                Bus 001 Device 005: ID 0c45:6366
                Device Descriptor:
                  idVendor           0x0c45
                  idProduct          0x6366
                  iManufacturer           2 Sonix Technology Co., Ltd.
                  iProduct                1 Webcam Vitade AF
                    Interface Descriptor:
                      bInterfaceClass        14 Video
                    Interface Descriptor:
                      bInterfaceClass         1 Audio
                """),
            new Run("lspci -nnv", """
                00:02.0 VGA compatible controller [0300]: Intel Corporation UHD Graphics 620 [8086:5917] (rev 07)
                	Subsystem: Lenovo UHD Graphics 620 [17aa:2245]

                00:1f.3 Audio device [0403]: Intel Corporation Sunrise Point-LP HD Audio [8086:9d71] (rev 21)
                	Subsystem: Lenovo Sunrise Point-LP HD Audio [17aa:2245]
                	Flags: bus master, fast devsel, latency 64, IRQ 136

                01:00.1 Audio device [0403]: NVIDIA Corporation GP107GL High Definition Audio Controller [10de:0fb9] (rev a1)

                03:00.0 Multimedia audio controller [0401]: Creative Labs EMU20k2 [Sound Blaster X-Fi Titanium Series] [1102:000b] (rev 03)
                """),
            new Run("runuser -l maria -c \"xdpyinfo -display :0\"", """
                name of display:    :0
                version number:    11.0
                vendor string:    The X.Org Foundation
                vendor release number:    12101011
                """));
        var vendors = new VendorFileParser(fileSystem);
        var collector = new LinuxPeripheralDeviceCollector(new LsusbParser(helper, vendors), new LinuxInputDeviceParser(fileSystem, vendors),
            new LspciSoundParser(helper, vendors), new XdpyInfoParser(helper, fileSystem, SystemInfo()));

        var peripherals = (await collector.GetPeripheralsAsync()).ToList();

        Assert.Equal(new[]
        {
            (TipoPeriferico.Impressora, "HL-1110 series", "Brother Industries, Ltd"),
            // lsusb gave no vendor text, so it is looked up in usb.ids; iProduct names it.
            (TipoPeriferico.Camera, "Webcam Vitade AF", "Microdia"),
            (TipoPeriferico.Teclado, "AT Translated Set 2 keyboard", "Fry's Electronics"),
            (TipoPeriferico.Mouse, "Logitech USB Receiver Mouse", "Logitech, Inc."),
            (TipoPeriferico.Monitor, ":0", "The X.Org Foundation"),
            (TipoPeriferico.Midia, "Intel Corporation Sunrise Point-LP HD Audio (rev 21)", "Intel Corporation"),
            (TipoPeriferico.Midia, "NVIDIA Corporation GP107GL High Definition Audio Controller (rev a1)", "NVIDIA Corporation"),
            // The last [vendor:device] pair is the id, even after a bracket in the name.
            (TipoPeriferico.Midia, "Creative Labs EMU20k2 [Sound Blaster X-Fi Titanium Series] (rev 03)", "Creative Labs"),
        }, peripherals.Select(x => (x.TipoId, x.Nome, x.Fabricante)));
    }

    [Fact]
    public async Task DeviceInfoReadsProcFilesDfAndTheDmidecodeMemorySlots()
    {
        var fileSystem = new MockFileSystem(new Dictionary<string, MockFileData>
        {
            ["/proc/cpuinfo"] = new MockFileData("""
                processor	: 0
                vendor_id	: GenuineIntel
                cpu family	: 6
                model		: 142
                model name	: Intel(R) Core(TM) i7-8550U CPU @ 1.80GHz
                cpu MHz		: 2000.000
                cache size	: 8192 KB
                """),
            ["/proc/meminfo"] = new MockFileData("""
                MemTotal:       16260668 kB
                MemFree:         6123456 kB
                MemAvailable:   11234567 kB
                Buffers:          412345 kB
                Cached:          4567890 kB
                SwapCached:        10240 kB
                Shmem:            654321 kB
                SReclaimable:     345678 kB
                HugePages_Total:       0
                """)
        });
        var helper = Commands(
            new Run("grep -c processor /proc/cpuinfo", "8"),
            new Run("df", Df),
            new Run("df --type btrfs --type ext3 --type ext4 --type ext2 --type vfat -k", """
                Filesystem     1K-blocks     Used Available Use% Mounted on
                /dev/nvme0n1p2 490617784 73421340 392200100  16% /
                /dev/nvme0n1p1    523248     6220    517028   2% /boot/efi
                /dev/sdb        15006688  4193920  10812768  28% /media/maria/Backup Fotos
                """),
            new Run("dmidecode -t 16", """
                # dmidecode 3.4
                Getting SMBIOS data from sysfs.
                SMBIOS 3.2.0 present.

                Handle 0x0039, DMI type 16, 23 bytes
                Physical Memory Array
                	Location: System Board Or Motherboard
                	Maximum Capacity: 32 GB
                	Number Of Devices: 2
                """),
            new Run("dmidecode -t 17", """
                # dmidecode 3.4
                Getting SMBIOS data from sysfs.
                SMBIOS 3.2.0 present.

                Handle 0x003A, DMI type 17, 84 bytes
                Memory Device
                	Total Width: 64 bits
                	Size: 8 GB
                	Form Factor: SODIMM
                	Locator: ChannelA-DIMM0
                	Bank Locator: BANK 0
                	Type: DDR4
                	Type Detail: Synchronous Unbuffered (Unregistered)
                	Speed: 2667 MT/s
                	Manufacturer: Samsung
                	Serial Number: 3512A4C1
                	Part Number: M471A1K43CB1-CTD    
                	Configured Memory Speed: 2400 MT/s

                Handle 0x003B, DMI type 17, 84 bytes
                Memory Device
                	Size: No Module Installed
                	Locator: ChannelB-DIMM0
                	Bank Locator: BANK 2
                	Type: Unknown
                	Speed: Unknown
                	Manufacturer: Not Specified
                	Serial Number: Not Specified
                	Part Number: Not Specified
                """));
        var manufacturer = Substitute.For<IDmiDecodeMemoryManufacturer>();
        manufacturer.GetManufacturer(Arg.Any<string>()).Returns(call => call.Arg<string>());
        var memoryParser = new DmidecodeMemoryParser(helper, manufacturer);
        LinuxDeviceInfo DeviceInfo(bool isVirtualMachine) => new(fileSystem, SystemInfo(isVirtualMachine), helper,
            Substitute.For<IPeripheralDeviceCollector>(), memoryParser, NullLogger<LinuxDeviceInfo>.Instance);
        var deviceInfo = DeviceInfo(false);

        Assert.Equal("Intel(R) Core(TM) i7-8550U CPU @ 1.80GHz", await deviceInfo.GetProcessorNameAsync());
        Assert.Equal(8u, await deviceInfo.GetCpuCoresAsync());
        Assert.Equal(16260668UL * 1024, deviceInfo.GetRAMTotal());
        // Free + buffers + cached + reclaimable slab - shared memory, and not SwapCached.
        Assert.Equal((6123456UL + 412345 + 4567890 + 345678 - 654321) * 1024, deviceInfo.GetRAMAvailable());
        Assert.Equal("/dev/nvme0n1p2", deviceInfo.GetSystemDisk());
        // The stick mounted under /media is left out of the totals.
        var storage = await deviceInfo.GetStorageInfoAsync();
        Assert.Equal(((490617784UL + 523248) * 1024, (392200100UL + 517028) * 1024), (storage.Total, storage.Free));
        Assert.Equal(storage.Total - storage.Free, storage.Used);

        // The empty socket (size 0) is not a memory slot in use.
        Assert.Equal(2, await deviceInfo.GetTotalMemorySlotsAsync());
        var slot = Assert.Single(await deviceInfo.GetMemorySlotsAsync());
        Assert.Equal((SMBIOSMemoryType.DDR4, 8UL * 1024 * 1024 * 1024, 2667u), (slot.TipoId, slot.Capacidade, slot.Velocidade));
        Assert.Equal(("Samsung", "M471A1K43CB1-CTD", "ChannelA-DIMM0", "3512A4C1"), (slot.Fabricante, slot.Numero, slot.Local, slot.Serial));
        Assert.Equal(2, memoryParser.GetMemorySlots().Count());

        // dmidecode's memory data is not read on a virtual machine.
        var virtualMachine = DeviceInfo(true);
        Assert.Equal(0, await virtualMachine.GetTotalMemorySlotsAsync());
        Assert.Empty(await virtualMachine.GetMemorySlotsAsync());
    }

    [Fact]
    public void SystemctlUnitsAreParsedByColumnAndOnlySafeNamesAreRestarted()
    {
        var helper = Commands(
            new Run("systemctl list-units --type=service --all", """
                  UNIT                    LOAD      ACTIVE   SUB     DESCRIPTION
                  accounts-daemon.service loaded    active   running Accounts Service
                ● apache2.service         loaded    failed   failed  The Apache HTTP Server
                  cups.service            loaded    active   running CUPS Scheduler
                ● ntp.service             not-found inactive dead    ntp.service

                LOAD   = Reflects whether the unit definition was properly loaded.
                ACTIVE = The high-level unit activation state, i.e. generalization of SUB.
                SUB    = The low-level unit activation state, values depend on unit type.

                4 loaded units listed.
                """),
            new Run("systemctl show -P FragmentPath accounts-daemon.service", "/lib/systemd/system/accounts-daemon.service"),
            new Run("systemctl show -P FragmentPath apache2.service", "/lib/systemd/system/apache2.service"),
            new Run("systemctl show -P FragmentPath cups.service", "/lib/systemd/system/cups.service"),
            new Run("systemctl show -P FragmentPath ntp.service", string.Empty),
            new Run("systemctl restart apache2.service", string.Empty),
            new Run("systemctl restart ntp.service", string.Empty, 5, "Failed to restart ntp.service: Unit ntp.service not found.\n"));
        var manager = new LinuxServiceManager(new SystemctlParser(helper), helper, NullLogger<LinuxServiceManager>.Instance);

        var services = manager.ListServices().ToList();

        Assert.Equal(new[] { "accounts-daemon.service", "apache2.service", "cups.service", "ntp.service" }, services.Select(x => x.Unit));
        var apache = services[1];
        Assert.Equal((SystemctlLoadedState.Loaded, SystemctlActiveState.Failed, SystemctlSubState.Failed), (apache.Load, apache.Active, apache.Sub));
        Assert.Equal(("The Apache HTTP Server", "/lib/systemd/system/apache2.service"), (apache.Description, apache.Path));
        var ntp = services[3];
        Assert.Equal((SystemctlLoadedState.NotFound, SystemctlActiveState.Inactive, SystemctlSubState.Dead, ""), (ntp.Load, ntp.Active, ntp.Sub, ntp.Path));
        Assert.Equal(SystemctlSubState.Running, services[2].Sub);

        Assert.True(manager.RestartService("apache2.service"));
        Assert.False(manager.RestartService("ntp.service"));
        // A name that would add a second command never reaches systemctl.
        Assert.False(manager.RestartService("cups.service; reboot"));
        Assert.DoesNotContain(_launched, x => x.Contains("reboot"));
    }
}
