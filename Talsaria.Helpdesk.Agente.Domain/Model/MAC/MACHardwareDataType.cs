namespace Talsaria.Helpdesk.Agente.Domain.Model.MAC;

/// <summary>
/// The machine overview of system_profiler SPHardwareDataType. Memory is in bytes; Processor holds
/// the "Chip" field.
/// </summary>
public class MACHardwareDataType
{
    public MACHardwareDataType(string modelName, string modelIdentifier, string modelNumber, string processor, uint numberOfCores, ulong memory,
        string systemFirmwareVersion, string osLoaderVersion, string serialNumber, string hardwareUUID, string provisioningUDID, string activationLockStatus)
    {
        ModelName = modelName;
        ModelIdentifier = modelIdentifier;
        ModelNumber = modelNumber;
        Processor = processor;
        NumberOfCores = numberOfCores;
        Memory = memory;
        SystemFirmwareVersion = systemFirmwareVersion;
        OSLoaderVersion = osLoaderVersion;
        SerialNumber = serialNumber;
        HardwareUUID = hardwareUUID;
        ProvisioningUDID = provisioningUDID;
        ActivationLockStatus = activationLockStatus;
    }

    public string ModelName { get; }
    public string ModelIdentifier { get; }
    public string ModelNumber { get; }
    public string Processor { get; }
    public uint NumberOfCores { get; }
    public ulong Memory { get; }
    public string SystemFirmwareVersion { get; }
    public string OSLoaderVersion { get; }
    public string SerialNumber { get; }
    public string HardwareUUID { get; }
    public string ProvisioningUDID { get; }
    public string ActivationLockStatus { get; }
}
