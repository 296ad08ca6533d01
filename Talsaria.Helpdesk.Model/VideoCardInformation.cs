using Talsaria.Helpdesk.Model.Enums;

namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// One video adapter and its display mode, as Win32_VideoController reports them; fixed at
    /// construction.
    /// </summary>
    public class VideoCardInformation
    {
        public VideoCardInformation(string name, string deviceId, string videoProcessor, ulong adapterRAM, string dACType, string installedDisplayDrivers,
            string driverVersion, string driverDate, VideoArchitecture videoArchitecture, uint maxRefreshRate, uint minRefreshRate, uint currentRefreshRate,
            uint bitsPerPixel, string deviceInstanceID, string manufacturer, string resolution)
        {
            Name = name;
            DeviceId = deviceId;
            VideoProcessor = videoProcessor;
            AdapterRAM = adapterRAM;
            DACType = dACType;
            InstalledDisplayDrivers = installedDisplayDrivers;
            DriverVersion = driverVersion;
            DriverDate = driverDate;
            VideoArchitecture = videoArchitecture;
            MaxRefreshRate = maxRefreshRate;
            MinRefreshRate = minRefreshRate;
            CurrentRefreshRate = currentRefreshRate;
            BitsPerPixel = bitsPerPixel;
            DeviceInstanceID = deviceInstanceID;
            Manufacturer = manufacturer;
            Resolution = resolution;
        }

        public string Name { get; }
        public string DeviceId { get; }
        public string VideoProcessor { get; }
        public ulong AdapterRAM { get; }
        public string DACType { get; }
        public string InstalledDisplayDrivers { get; }
        public string DriverVersion { get; }
        public string DriverDate { get; }
        public VideoArchitecture VideoArchitecture { get; }
        public uint MaxRefreshRate { get; }
        public uint MinRefreshRate { get; }
        public uint CurrentRefreshRate { get; }
        public uint BitsPerPixel { get; }
        public string DeviceInstanceID { get; }
        public string Manufacturer { get; }
        public string Resolution { get; }
    }
}
