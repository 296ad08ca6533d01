/*
 * Builds one MACHardwareDataType from the output of system_profiler SPHardwareDataType. After the
 * header lines are skipped, each field is taken from the first trimmed line that starts with its
 * label, with that label removed. The core count and memory size are turned into numbers. The
 * other fields are kept as text and are null when their label is missing.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC
{
    public class MACHardwareDataTypeParser : IMACHardwareDataTypeParser
    {
        private const int TOTAL_HEADER_LINES = 4;
        private readonly IProcessHelper _processHelper;

        public MACHardwareDataTypeParser(IProcessHelper processHelper)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            this._processHelper = processHelper;
        }

        public MACHardwareDataType ParseMacHardwareDataType()
        {
            var env = new Dictionary<string, string>()
            {
                { "LANG", "C" },
            };

            // LANG=C gives C-locale output so the English label prefixes used below match.
            this._processHelper.LaunchProcess("system_profiler", "SPHardwareDataType", -1, out var output, out var error, out var exitCode, env, default!);

            //dont need first 4 lines
            var lines = output.Split('\n').Skip(TOTAL_HEADER_LINES).Select(x => x.Trim());

            // The null-forgiving operator only silences the compiler, so a missing label leaves a
            // string field null.
            string modelName = GetValue(lines, "Model Name: ")!;
            string modelIdentifier = GetValue(lines, "Model Identifier: ")!;
            string modelNumber = GetValue(lines, "Model Number: ")!;
            string processor = GetValue(lines, "Chip: ")!;
            // Takes the first space-separated token: "8 (4 performance and 4 efficiency)" gives 8.
            // A missing line or a non-numeric token throws here.
            uint numbOfCores = ExtractNumberOfCores(GetValue(lines, "Total Number of Cores: ")!);
            // "16 GB" gives 16 × 1024³ = 17179869184; a missing line or a non-numeric first token
            // throws.
            ulong memory = ConvertMemoryToBytes(GetValue(lines, "Memory: ")!);
            string systemFirmwareVersion = GetValue(lines, "System Firmware Version: ")!;
            string osLoaderVersion = GetValue(lines, "OS Loader Version: ")!;
            string serialNumber = GetValue(lines, "Serial Number (system): ")!;
            string hardwareUUID = GetValue(lines, "Hardware UUID: ")!;
            string provisioningUID = GetValue(lines, "Provisioning UDID: ")!;
            string activationLockStatus = GetValue(lines, "Activation Lock Status: ")!;

            return new MACHardwareDataType(modelName, modelIdentifier, modelNumber, processor, numbOfCores, memory, systemFirmwareVersion,
                osLoaderVersion, serialNumber, hardwareUUID, provisioningUID, activationLockStatus);
        }

        private ulong ConvertMemoryToBytes(string memory)
        {
            var split = memory.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var size = Convert.ToUInt64(split[0]);
            var unitIndex = 0;

            if(split.Length > 1)
            {
                unitIndex = split[1] switch
                {
                    "KB" => 1,
                    "MB" => 2,
                    "GB" => 3,
                    "TB" => 4,
                    "PB" => 5,
                    _ => 0,
                };
            }

            // The unit index is the power of 1024. An unknown unit or no unit gives a factor of 1,
            // and the product is computed as a double before the cast to ulong.
            return (ulong)(size * Math.Pow(1024, unitIndex));
        }

        private uint ExtractNumberOfCores(string totalCores)
        {
            return Convert.ToUInt32(totalCores.Split(" ").First());
        }

        private string? GetValue(IEnumerable<string> lines, string data)
        {            
            // Replace strips every occurrence of the label from the first matching line, not only
            // the prefix.
            return lines.FirstOrDefault(x => x.StartsWith(data))?.Replace(data, string.Empty);
        }        
    }
}
