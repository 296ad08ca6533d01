/*
 * Reads the CPU package temperature in degrees Celsius through a CPUID SDK wrapper. The SDK is
 * created and initialized lazily on the first read, under a lock, and the _initialized flag
 * records success. A failed start is logged, torn down and retried on the next call, and a read
 * then returns 0. Dispose or the finalizer closes and destroys the SDK instance once, and only
 * when it was initialized.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Microsoft.Extensions.Logging;
using System;
using Talsaria.Helpdesk.Agente.Linguagem;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware
{
    [SupportedOSPlatform("Windows")]
    [ExcludeFromCodeCoverage]
    public class WindowsCPUTemperature : ICPUTemperature, IDisposable
    {
        /// <summary>
        /// True only between a successful Init2 and DestroyCpuId; it gates both lazy initialization
        /// and teardown.
        /// </summary>
        private bool _initialized;
        private readonly ICPUIDSDK _cpuIdSdk;
        private readonly ICurrentProcess _currentProcess;
        private readonly ILogger<WindowsCPUTemperature> _logger;
        /// <summary>
        /// Serializes initialization so that concurrent first calls cannot create two SDK
        /// instances.
        /// </summary>
        private readonly object _objectLock = new object();
        public WindowsCPUTemperature(ICPUIDSDK cpuIdSdk, ICurrentProcess currentProcess, ILogger<WindowsCPUTemperature> logger)
        {
            ArgumentNullException.ThrowIfNull(cpuIdSdk);
            ArgumentNullException.ThrowIfNull(currentProcess);
            ArgumentNullException.ThrowIfNull(logger);
            _cpuIdSdk = cpuIdSdk;
            _currentProcess = currentProcess;
            _logger = logger;
        }
        /// <summary>
        /// Returns 0 when initialization fails or when no sensor named "Package" reports a positive
        /// value.
        /// </summary>
        public float GetCelsiusTemperature()
        {
            float celsiusTemperatureResult = 0;
            if (!TryInitialize())
            {
                return celsiusTemperatureResult;
            }

            int dllVersionPtr = 0;
            int sensorType = 0;
            int sensorIndex = 0;
            float minValue = 0;
            float maxValue = 0;
            float value = 0;

            string name = "";

            _cpuIdSdk.GetDllVersion(ref dllVersionPtr);
            // Refreshed before the device and sensor counts are read, so that each read sees
            // current values.
            _cpuIdSdk.RefreshInformation();

            var deviceCount = _cpuIdSdk.GetNumberOfDevices();

            for (int deviceIndexCounter = 0; deviceIndexCounter < deviceCount; deviceIndexCounter++)
            {
                // Only temperature-type sensors are counted and read for each device.
                var sensorsCount = _cpuIdSdk.GetNumberOfSensors(deviceIndexCounter, (int)CpuIdSdkSensorTypes.Temperature);

                for (int sensorIndexCounter = 0; sensorIndexCounter < sensorsCount; sensorIndexCounter++)
                {
                    // The ref arguments are overwritten for every sensor; only the values from the
                    // latest call are tested.
                    _cpuIdSdk.GetSensorInfos(deviceIndexCounter, sensorIndexCounter, (int)CpuIdSdkSensorTypes.Temperature, ref sensorType, ref name, ref sensorIndex, ref value, ref minValue, ref maxValue);
                    if (value > 0 && name == "Package")
                    {
                        celsiusTemperatureResult = value;
                        // The break leaves only the sensor loop, so a later device with a positive
                        // Package reading replaces the value; the last such device wins.
                        break;
                    }
                }
            }


            return celsiusTemperatureResult;
        }

        private (bool success, string? error) InitCpuId()
        {
            string? text = null;
            int errorStatusPtr = 0;
            int errorValuePtr = 0;
            _cpuIdSdk.CreateInstance();
            // The extract path is set to the process root directory before Init2 runs.
            _cpuIdSdk.SetExtractPath(_currentProcess.RootDirectory);
            // Requests every temperature option that the SDK enum defines.
            uint algorithm = (uint)CpuIdSdkOptions.TemperatureOptionsAll;
            bool flag = _cpuIdSdk.Init2(algorithm, ref errorStatusPtr, ref errorValuePtr);
            // A nonzero status always yields a message, and status 1 is refined by the error
            // value. For example, status 2 with value 5 gives "Driver error 5", and an unknown
            // status 16 gives "Error code 0x10".
            if (errorStatusPtr != 0)
            {
                switch (errorStatusPtr)
                {
                    case 1:
                        switch (errorValuePtr)
                        {
                            case 1:
                                text = "You are running a trial version of the DLL SDK. In order to make it work, please run CPU-Z at the same time.";
                                break;
                            case 2:
                                text = "Evaluation version has expired.";
                                break;
                            default:
                                text = "Eval version error " + errorValuePtr;
                                break;
                        }
                        break;
                    case 2:
                        text = "Driver error " + errorValuePtr;
                        break;
                    case 4:
                        text = "Virtual machine detected.";
                        break;
                    case 8:
                        text = "SDK mutex locked.";
                        break;
                    default:
                        text = "Error code 0x" + errorStatusPtr.ToString("X");
                        break;
                }
            }

            // The success flag and the message are independent; the caller treats either a false
            // flag or any message as a failure.
            return (success: flag, error: text);
        }

        private void DestroyCpuId()
        {
            // The guard makes a second Dispose, or the finalizer after Dispose, do nothing. The
            // flag is cleared before the SDK calls.
            if (_initialized)
            {
                _initialized = false;
                _cpuIdSdk.Close();
                _cpuIdSdk.DestroyInstance();
            }
        }

        private bool TryInitialize()
        {
            // Checked again inside the lock, so a thread that waited on the lock skips
            // initialization another thread already finished.
            if (!_initialized)
            {
                lock (_objectLock)
                {
                    if (!_initialized)
                    {
                        (bool success, string? error) tuple = InitCpuId();
                        if (!tuple.success || tuple.error != null)
                        {
                            _logger.LogError(Resources.MSG_CPUID_INITIALIZE_ERROR, tuple.error);
                            // A failed init is closed and destroyed here while _initialized stays
                            // false. The next call retries the full
                            // initialization.
                            _cpuIdSdk.Close();
                            _cpuIdSdk.DestroyInstance();
                            return false;
                        }

                        _initialized = true;
                    }
                }
            }

            // Reached both after a fresh successful initialization and when the SDK was already
            // initialized.
            return true;
        }

        /// <summary>
        /// Releases the SDK instance if the object is collected without Dispose being called.
        /// </summary>
        ~WindowsCPUTemperature() => DestroyCpuId();
        public void Dispose()
        {
            DestroyCpuId();
            // After explicit cleanup the finalizer is unnecessary, so it is suppressed.
            GC.SuppressFinalize(this);
        }
    }
}
