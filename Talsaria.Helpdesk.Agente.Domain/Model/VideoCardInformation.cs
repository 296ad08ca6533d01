/*
 * Immutable description of a video adapter, set once through a sixteen-argument constructor.
 * Equals compares all sixteen properties. GetHashCode folds the same sixteen into a seeded
 * multiply-and-add hash, so equal instances give equal hashes.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Domain.Model {
    public class VideoCardInformation {
        /// <summary>
        /// Every argument is stored as given. Nullable memory and refresh values stay null when
        /// passed null, and Equals treats null as distinct from 0.
        /// </summary>
        public VideoCardInformation(string name, string deviceId, string videoProcessor, ulong? adapterRAM, string dACType, string installedDisplayDrivers, string driverVersion, string driverDate, VideoArchitecture videoArchitecture, uint? maxRefreshRate, uint? minRefreshRate, uint? currentRefreshRate, uint? bitsPerPixel, string deviceInstanceID, string manufacturer, string resolution) {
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
        public ulong? AdapterRAM { get; }
        public string DACType { get; }
        public string InstalledDisplayDrivers { get; }
        public string DriverVersion { get; }
        public string DriverDate { get; }
        public VideoArchitecture VideoArchitecture { get; }
        /// <summary>
        /// Max, min and current refresh rate and bits per pixel are uint? values, each compared and
        /// hashed on its own.
        /// </summary>
        public uint? MaxRefreshRate { get; }
        public uint? MinRefreshRate { get; }
        public uint? CurrentRefreshRate { get; }
        public uint? BitsPerPixel { get; }
        public string DeviceInstanceID { get; }
        public string Manufacturer { get; }
        public string Resolution { get; }

        public override bool Equals(object obj) {
            // The class does not overload ==, so this is a reference check that returns true for
            // self-comparison without reading any field.
            if (this == obj)
            {
                return true;
            }

            if (obj is null)
            {
                return false;
            }

            // The is pattern also accepts subclass instances. Strings compare ordinally and
            // case-sensitively, and nullable numbers use lifted equality: MaxRefreshRate null
            // against 60 is unequal, while null against null is equal.
            return obj is VideoCardInformation information &&
                   Name == information.Name &&
                   DeviceId == information.DeviceId &&
                   VideoProcessor == information.VideoProcessor &&
                   AdapterRAM == information.AdapterRAM &&
                   DACType == information.DACType &&
                   InstalledDisplayDrivers == information.InstalledDisplayDrivers &&
                   DriverVersion == information.DriverVersion &&
                   DriverDate == information.DriverDate &&
                   VideoArchitecture == information.VideoArchitecture &&
                   MaxRefreshRate == information.MaxRefreshRate &&
                   MinRefreshRate == information.MinRefreshRate &&
                   CurrentRefreshRate == information.CurrentRefreshRate &&
                   BitsPerPixel == information.BitsPerPixel &&
                   DeviceInstanceID == information.DeviceInstanceID &&
                   Manufacturer == information.Manufacturer &&
                   Resolution == information.Resolution;
        }

        public override int GetHashCode() {
            // Seed value. Each field's hash is folded in by multiplying by the constant and
            // adding; the int products overflow and wrap under C#'s default unchecked context.
            var hashCode = -1024456933;
            // EqualityComparer<string>.Default hashes a null string to 0 instead of throwing.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DeviceId);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(VideoProcessor);
            hashCode = hashCode * -1521134295 + AdapterRAM?.GetHashCode() ?? 0;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DACType);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(InstalledDisplayDrivers);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DriverVersion);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DriverDate);
            // The enum contributes the hash of its underlying value.
            hashCode = hashCode * -1521134295 + VideoArchitecture.GetHashCode();
            hashCode = hashCode * -1521134295 + MaxRefreshRate?.GetHashCode() ?? 0;
            hashCode = hashCode * -1521134295 + MinRefreshRate?.GetHashCode() ?? 0;
            hashCode = hashCode * -1521134295 + CurrentRefreshRate?.GetHashCode() ?? 0;
            hashCode = hashCode * -1521134295 + BitsPerPixel?.GetHashCode() ?? 0;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(DeviceInstanceID);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Manufacturer);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Resolution);
            // Two instances that pass Equals reach this point with identical inputs, so they
            // return the same number.
            return hashCode;
        }
    }
}
