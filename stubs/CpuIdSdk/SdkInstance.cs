// Plain stand-in of the CPUID system information SDK, the native sensor DLL that the agent's
// Windows CPUIDSDK wrapper loads: one instance enumerates the machine's sensor devices and reads
// their temperatures. Here the devices are the ones Linux exposes under /sys/class/hwmon; a
// machine without them has no device and no sensor.

namespace CpuIdSdk;

public sealed class SdkInstance
{
    /// <summary>
    /// Sensor class of temperatures, in degrees Celsius.
    /// </summary>
    public const int SENSOR_CLASS_TEMPERATURE = 0x2000;

    public const int DEVICE_CLASS_OTHER = 0;
    public const int DEVICE_CLASS_PROCESSOR = 1;

    /// <summary>
    /// Version of this stand-in, as the SDK reports its own (major in the high byte).
    /// </summary>
    public const int VERSION = 0x0100;

    private const string HWMON = "/sys/class/hwmon";

    /// <summary>
    /// Names that the Linux drivers of processor sensors give their hwmon device.
    /// </summary>
    private static readonly HashSet<string> PROCESSOR_DRIVERS = new HashSet<string> { "coretemp", "k10temp", "zenpower", "cpu_thermal", "soc_thermal", "cpu-thermal" };

    private readonly string _root;
    private List<Device> _devices = new List<Device>();
    private bool _initialized;

    public SdkInstance() : this(HWMON)
    {
    }

    /// <summary>
    /// root replaces /sys/class/hwmon.
    /// </summary>
    public SdkInstance(string root)
    {
        _root = root;
    }

    /// <summary>
    /// Where the SDK would unpack its driver; kept, not used.
    /// </summary>
    public string ExtractPath { get; private set; }

    public void SetExtractPath(string path)
    {
        ExtractPath = path;
    }

    /// <summary>
    /// Finds the devices and takes a first reading. The DLL path and name are those of the real
    /// SDK and are not needed here; the error codes are always 0.
    /// </summary>
    public bool Init(string dllPath, string dllFilename, uint configFlag, out int errorCode, out int extendedErrorCode)
    {
        errorCode = 0;
        extendedErrorCode = 0;

        _devices = Directory.Exists(_root)
            ? Directory.GetDirectories(_root).OrderBy(x => x, StringComparer.Ordinal).Select(Device.Read).ToList()
            : new List<Device>();
        _initialized = true;

        RefreshInformation();

        return true;
    }

    public void Close()
    {
        _devices = new List<Device>();
        _initialized = false;
    }

    /// <summary>
    /// Reads every sensor again and widens its minimum and maximum.
    /// </summary>
    public void RefreshInformation()
    {
        foreach (var sensor in _devices.SelectMany(x => x.Sensors))
        {
            sensor.Refresh();
        }
    }

    public int GetDllVersion() => VERSION;

    public int GetNumberOfDevices() => _initialized ? _devices.Count : 0;

    public int GetDeviceClass(int deviceIndex)
        => GetDevice(deviceIndex)?.IsProcessor == true ? DEVICE_CLASS_PROCESSOR : DEVICE_CLASS_OTHER;

    public string GetDeviceName(int deviceIndex) => GetDevice(deviceIndex)?.Name;

    /// <summary>
    /// hwmon devices carry no serial number.
    /// </summary>
    public string GetDeviceSerialNumber(int deviceIndex) => GetDevice(deviceIndex) is null ? null : string.Empty;

    /// <summary>
    /// Only temperatures are read, so any other class has no sensor.
    /// </summary>
    public int GetNumberOfSensors(int deviceIndex, int sensorClass)
        => sensorClass == SENSOR_CLASS_TEMPERATURE ? GetDevice(deviceIndex)?.Sensors.Count ?? 0 : 0;

    public bool GetSensorInfos(int deviceIndex, int sensorIndex, int sensorClass, out int sensorId, out string name, out int rawValue, out float value, out float minValue, out float maxValue)
    {
        var sensor = GetSensor(deviceIndex, sensorIndex, sensorClass);

        sensorId = sensor is null ? -1 : SENSOR_CLASS_TEMPERATURE | sensorIndex;
        name = sensor?.Name;
        rawValue = sensor?.Raw ?? 0;
        value = sensor?.Value ?? 0;
        minValue = sensor?.Min ?? 0;
        maxValue = sensor?.Max ?? 0;

        return sensor is not null;
    }

    public void SensorClearMinMax(int deviceIndex, int sensorIndex, int sensorClass)
    {
        GetSensor(deviceIndex, sensorIndex, sensorClass)?.ClearMinMax();
    }

    /// <summary>
    /// First sensor of the class (the sensor type's high bits) on a processor device, preferring
    /// the package sensor; indexes are -1 and the value 0 when there is none.
    /// </summary>
    public float GetSensorTypeValue(int sensorType, out int deviceIndex, out int sensorIndex)
    {
        deviceIndex = -1;
        sensorIndex = -1;

        if ((sensorType & 0xF000) != SENSOR_CLASS_TEMPERATURE)
            return 0;

        var found = _devices
            .Select((device, index) => (device, index))
            .Where(x => x.device.IsProcessor)
            .SelectMany(x => x.device.Sensors.Select((sensor, index) => (x.index, index, sensor)))
            .OrderByDescending(x => x.sensor.Name == "Package")
            .FirstOrDefault(x => x.sensor != null);

        if (found.sensor is null)
            return 0;

        deviceIndex = found.Item1;
        sensorIndex = found.Item2;

        return found.sensor.Value;
    }

    private Device GetDevice(int deviceIndex)
        => _initialized && deviceIndex >= 0 && deviceIndex < _devices.Count ? _devices[deviceIndex] : null;

    private Sensor GetSensor(int deviceIndex, int sensorIndex, int sensorClass)
    {
        var device = GetDevice(deviceIndex);

        if (device is null || sensorClass != SENSOR_CLASS_TEMPERATURE || sensorIndex < 0 || sensorIndex >= device.Sensors.Count)
            return null;

        return device.Sensors[sensorIndex];
    }

    private sealed class Device
    {
        public string Name { get; private init; }
        public bool IsProcessor { get; private init; }
        public List<Sensor> Sensors { get; private init; }

        public static Device Read(string folder)
        {
            var driver = ReadText(Path.Combine(folder, "name")) ?? Path.GetFileName(folder);

            return new Device
            {
                Name = driver,
                IsProcessor = PROCESSOR_DRIVERS.Contains(driver),
                Sensors = Directory.GetFiles(folder, "temp*_input")
                    .OrderBy(x => x, StringComparer.Ordinal)
                    .Select(x => new Sensor(x))
                    .ToList()
            };
        }
    }

    private sealed class Sensor
    {
        private readonly string _input;

        public Sensor(string input)
        {
            _input = input;
            var label = ReadText(input.Replace("_input", "_label"));
            Name = GetName(label, Path.GetFileName(input).Replace("_input", string.Empty));
        }

        public string Name { get; }
        /// <summary>
        /// As hwmon gives it, in millidegrees.
        /// </summary>
        public int Raw { get; private set; }
        public float Value { get; private set; }
        public float Min { get; private set; } = float.NaN;
        public float Max { get; private set; } = float.NaN;

        public void Refresh()
        {
            if (!int.TryParse(ReadText(_input), out var raw))
                return;

            Raw = raw;
            Value = raw / 1000f;
            Min = float.IsNaN(Min) ? Value : Math.Min(Min, Value);
            Max = float.IsNaN(Max) ? Value : Math.Max(Max, Value);
        }

        public void ClearMinMax()
        {
            Min = Value;
            Max = Value;
        }

        /// <summary>
        /// The SDK calls the whole-processor sensor "Package": coretemp labels it "Package id N"
        /// and k10temp "Tctl". Other labels are kept; a sensor without one is named after its file.
        /// </summary>
        private static string GetName(string label, string file)
        {
            if (string.IsNullOrEmpty(label))
                return file;

            return label.StartsWith("Package id", StringComparison.Ordinal) || label == "Tctl" ? "Package" : label;
        }
    }

    private static string ReadText(string path)
    {
        try
        {
            return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
        }
        catch (IOException)
        {
            return null;
        }
    }
}
