using CpuIdSdk;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware;

/// <summary>
/// Wrapper of the CPUID sensor SDK: one SDK instance, created by CreateInstance and released by
/// DestroyInstance. Before CreateInstance, or after DestroyInstance, every query answers as an
/// SDK with no device would.
/// </summary>
[SupportedOSPlatform("Windows")]
[ExcludeFromCodeCoverage]
public class CPUIDSDK : ICPUIDSDK
{
    private SdkInstance _instance;

    public bool CreateInstance()
    {
        _instance ??= new SdkInstance();
        return true;
    }

    public void DestroyInstance()
    {
        _instance = null;
    }

    public void SetExtractPath(string _szExtractPath)
    {
        _instance?.SetExtractPath(_szExtractPath);
    }

    public bool Init(string _szDllPath, string _szDllFilename, uint _config_flag, ref int _errorcode, ref int _extended_errorcode)
    {
        if (_instance is null)
            return false;

        var result = _instance.Init(_szDllPath, _szDllFilename, _config_flag, out var errorcode, out var extendedErrorcode);
        _errorcode = errorcode;
        _extended_errorcode = extendedErrorcode;

        return result;
    }

    /// <summary>
    /// Init with the SDK's own DLL, found beside the extract path.
    /// </summary>
    public bool Init2(uint _config_flag, ref int _errorcode, ref int _extended_errorcode)
        => Init(null, null, _config_flag, ref _errorcode, ref _extended_errorcode);

    public void Close()
    {
        _instance?.Close();
    }

    public void RefreshInformation()
    {
        _instance?.RefreshInformation();
    }

    public void GetDllVersion(ref int _version)
    {
        _version = _instance?.GetDllVersion() ?? 0;
    }

    public int GetNumberOfDevices() => _instance?.GetNumberOfDevices() ?? 0;

    public int GetDeviceClass(int _device_index) => _instance?.GetDeviceClass(_device_index) ?? 0;

    public string GetDeviceName(int _device_index) => _instance?.GetDeviceName(_device_index);

    public string GetDeviceSerialNumber(int _device_index) => _instance?.GetDeviceSerialNumber(_device_index);

    public int GetNumberOfSensors(int _device_index, int _sensor_class) => _instance?.GetNumberOfSensors(_device_index, _sensor_class) ?? 0;

    public bool GetSensorInfos(int _device_index, int _sensor_index, int _sensor_class, ref int _sensor_id, ref string _szName, ref int _raw_value, ref float _value, ref float _min_value, ref float _max_value)
    {
        if (_instance is null)
            return false;

        var result = _instance.GetSensorInfos(_device_index, _sensor_index, _sensor_class, out var sensorId, out var name, out var rawValue, out var value, out var minValue, out var maxValue);
        _sensor_id = sensorId;
        _szName = name;
        _raw_value = rawValue;
        _value = value;
        _min_value = minValue;
        _max_value = maxValue;

        return result;
    }

    /// <summary>
    /// Clears the sensor's minimum and maximum, then reads the sensor back into the ref
    /// parameters.
    /// </summary>
    public void SensorClearMinMax(int _device_index, int _sensor_index, int _sensor_class, ref int _sensor_id, ref string _szName, ref int _raw_value, ref float _value, ref float _min_value, ref float _max_value)
    {
        _instance?.SensorClearMinMax(_device_index, _sensor_index, _sensor_class);
        GetSensorInfos(_device_index, _sensor_index, _sensor_class, ref _sensor_id, ref _szName, ref _raw_value, ref _value, ref _min_value, ref _max_value);
    }

    public float GetSensorTypeValue(int _sensor_type, ref int _device_index, ref int _sensor_index)
    {
        if (_instance is null)
            return 0;

        var value = _instance.GetSensorTypeValue(_sensor_type, out var deviceIndex, out var sensorIndex);
        _device_index = deviceIndex;
        _sensor_index = sensorIndex;

        return value;
    }
}
