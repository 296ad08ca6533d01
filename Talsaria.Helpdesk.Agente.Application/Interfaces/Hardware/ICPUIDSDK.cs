/*
 * Declares a Windows-only SDK wrapper. It has instance lifecycle calls (create, destroy, Init or
 * Init2, Close, RefreshInformation), device and sensor queries by index, and a DLL version read
 * through a ref int.
 */
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware
{
    [SupportedOSPlatform("Windows")]
    public interface ICPUIDSDK
    {
        bool CreateInstance();
        void DestroyInstance();
        void SetExtractPath(string _szExtractPath);
        /// <summary>
        /// Returns a bool while the two ref ints carry an error code and an extended error code
        /// back to the caller; Init2 does the same without the DLL path and filename.
        /// </summary>
        bool Init(string _szDllPath, string _szDllFilename, uint _config_flag, ref int _errorcode, ref int _extended_errorcode);
        bool Init2(uint _config_flag, ref int _errorcode, ref int _extended_errorcode);
        void Close();
        void RefreshInformation();
        void GetDllVersion(ref int _version);
        int GetNumberOfDevices();
        int GetDeviceClass(int _device_index);
        string GetDeviceName(int _device_index);
        string GetDeviceSerialNumber(int _device_index);
        int GetNumberOfSensors(int _device_index, int _sensor_class);
        /// <summary>
        /// Returns a bool and hands back the sensor id, name, raw int value and float current, min
        /// and max readings through ref parameters.
        /// </summary>
        bool GetSensorInfos(int _device_index, int _sensor_index, int _sensor_class, ref int _sensor_id, ref string _szName, ref int _raw_value, ref float _value, ref float _min_value, ref float _max_value);
        void SensorClearMinMax(int _device_index, int _sensor_index, int _sensor_class, ref int _sensor_id, ref string _szName, ref int _raw_value, ref float _value, ref float _min_value, ref float _max_value);
        /// <summary>
        /// Takes a sensor type and returns a float, writing the device and sensor indices back
        /// through ref.
        /// </summary>
        float GetSensorTypeValue(int _sensor_type, ref int _device_index, ref int _sensor_index);
    }
}
