using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Microsoft.Win32.SafeHandles;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

/// <summary>
/// Asks the drive itself, through DeviceIoControl, whether it spins. sDrive is a physical drive
/// path such as \\.\PhysicalDrive0. Either check returns false when the drive cannot be asked.
/// </summary>
[SupportedOSPlatform("Windows")]
[ExcludeFromCodeCoverage]
public class WindowsSSDChecker : ISSDChecker
{
    private const uint FILE_SHARE_READ = 0x00000001;
    private const uint FILE_SHARE_WRITE = 0x00000002;
    private const uint OPEN_EXISTING = 3;
    private const uint GENERIC_READ = 0x80000000;
    private const uint GENERIC_WRITE = 0x40000000;

    private const uint IOCTL_STORAGE_QUERY_PROPERTY = 0x002D1400;
    private const uint IOCTL_ATA_PASS_THROUGH = 0x0004D02C;
    private const uint StorageDeviceSeekPenaltyProperty = 7;
    private const uint PropertyStandardQuery = 0;
    private const ushort ATA_FLAGS_DATA_IN = 0x02;
    private const byte ATA_IDENTIFY_DEVICE = 0xEC;
    /// <summary>
    /// Word 217 of the IDENTIFY DEVICE data; 1 means non-rotating media.
    /// </summary>
    private const int NOMINAL_MEDIA_ROTATION_RATE_WORD = 217;

    private readonly ILogger<WindowsSSDChecker> _logger;

    public WindowsSSDChecker(ILogger<WindowsSSDChecker> logger)
    {
        ArgumentNullException.ThrowIfNull(logger);

        _logger = logger;
    }

    /// <summary>
    /// Needs administrator rights, as it sends an ATA command to the drive.
    /// </summary>
    public bool HasNominalMediaRotationRate(string sDrive)
    {
        try
        {
            using var handle = Open(sDrive, GENERIC_READ | GENERIC_WRITE);

            var request = new ATAIdentifyDeviceQuery
            {
                header = new ATA_PASS_THROUGH_EX
                {
                    Length = (ushort)Marshal.SizeOf<ATA_PASS_THROUGH_EX>(),
                    AtaFlags = ATA_FLAGS_DATA_IN,
                    DataTransferLength = 512,
                    TimeOutValue = 3,
                    DataBufferOffset = Marshal.OffsetOf<ATAIdentifyDeviceQuery>(nameof(ATAIdentifyDeviceQuery.data)),
                    CurrentTaskFile = new byte[8]
                },
                data = new ushort[256]
            };
            request.header.CurrentTaskFile[6] = ATA_IDENTIFY_DEVICE;

            var size = (uint)Marshal.SizeOf<ATAIdentifyDeviceQuery>();

            if (!DeviceIoControl(handle, IOCTL_ATA_PASS_THROUGH, ref request, size, ref request, size, out _, IntPtr.Zero))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), Resources.MSG_DEVICEIOCONTROL_FAILED);
            }

            return request.data[NOMINAL_MEDIA_ROTATION_RATE_WORD] == 1;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_FAILED_VERIFY_DISK_TYPE, sDrive);
        }

        return false;
    }

    public bool HasNoSeekPenalty(string sDrive)
    {
        try
        {
            using var handle = Open(sDrive, 0);

            var query = new STORAGE_PROPERTY_QUERY
            {
                PropertyId = StorageDeviceSeekPenaltyProperty,
                QueryType = PropertyStandardQuery
            };
            var descriptor = new DEVICE_SEEK_PENALTY_DESCRIPTOR();

            if (!DeviceIoControl(handle, IOCTL_STORAGE_QUERY_PROPERTY, ref query, (uint)Marshal.SizeOf<STORAGE_PROPERTY_QUERY>(),
                ref descriptor, (uint)Marshal.SizeOf<DEVICE_SEEK_PENALTY_DESCRIPTOR>(), out _, IntPtr.Zero))
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), Resources.MSG_DEVICEIOCONTROL_FAILED);
            }

            return !descriptor.IncursSeekPenalty;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, Resources.MSG_FAILED_VERIFY_DISK_TYPE, sDrive);
        }

        return false;
    }

    private static SafeFileHandle Open(string drive, uint access)
    {
        var handle = CreateFileW(drive, access, FILE_SHARE_READ | FILE_SHARE_WRITE, IntPtr.Zero, OPEN_EXISTING, 0, IntPtr.Zero);

        if (handle.IsInvalid)
        {
            var error = Marshal.GetLastWin32Error();
            handle.Dispose();
            throw new Win32Exception(error, Resources.MSG_CREATE_FILE_FAILED);
        }

        return handle;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct STORAGE_PROPERTY_QUERY
    {
        public uint PropertyId;
        public uint QueryType;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] AdditionalParameters;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct DEVICE_SEEK_PENALTY_DESCRIPTOR
    {
        public uint Version;
        public uint Size;
        [MarshalAs(UnmanagedType.U1)]
        public bool IncursSeekPenalty;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct ATA_PASS_THROUGH_EX
    {
        public ushort Length;
        public ushort AtaFlags;
        public byte PathId;
        public byte TargetId;
        public byte Lun;
        public byte ReservedAsUchar;
        public uint DataTransferLength;
        public uint TimeOutValue;
        public uint ReservedAsUlong;
        public IntPtr DataBufferOffset;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] PreviousTaskFile;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] CurrentTaskFile;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct ATAIdentifyDeviceQuery
    {
        public ATA_PASS_THROUGH_EX header;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public ushort[] data;
    }

    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern SafeFileHandle CreateFileW(string lpFileName, uint dwDesiredAccess, uint dwShareMode,
        IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool DeviceIoControl(SafeFileHandle hDevice, uint dwIoControlCode,
        ref STORAGE_PROPERTY_QUERY lpInBuffer, uint nInBufferSize, ref DEVICE_SEEK_PENALTY_DESCRIPTOR lpOutBuffer,
        uint nOutBufferSize, out uint lpBytesReturned, IntPtr lpOverlapped);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool DeviceIoControl(SafeFileHandle hDevice, uint dwIoControlCode,
        ref ATAIdentifyDeviceQuery lpInBuffer, uint nInBufferSize, ref ATAIdentifyDeviceQuery lpOutBuffer,
        uint nOutBufferSize, out uint lpBytesReturned, IntPtr lpOverlapped);
}
