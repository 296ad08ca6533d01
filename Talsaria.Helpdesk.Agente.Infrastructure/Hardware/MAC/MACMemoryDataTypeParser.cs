/*
 * Reads memory module data from system_profiler SPMemoryDataType output. The output is fetched as
 * trimmed, non-empty lines. ParseMemoryDataType first tries to split these lines into one record
 * per line starting with "Bank". If none are found, it builds a single record from the whole
 * output as "key: value" pairs. Any exception during either step is logged and saved through
 * LogErrorAndSaveToDB, and an empty sequence is returned. GetTotalMemorySlots runs the tool again
 * on its own and counts the Bank lines.
 */
using Microsoft.Extensions.Logging;
using Talsaria.Helpdesk.Agente.Application.Extensions;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.Helpers;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using Talsaria.Helpdesk.Agente.Linguagem;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Infrastructure.Hardware.MAC
{
    [SupportedOSPlatform("MacOS")]
    public class MACMemoryDataTypeParser : IMACMemoryDataTypeParser
    {
        private readonly IProcessHelper _processHelper;
        private readonly ILogger<MACMemoryDataTypeParser> _logger;

        public MACMemoryDataTypeParser(IProcessHelper processHelper, ILogger<MACMemoryDataTypeParser> logger)
        {
            ArgumentNullException.ThrowIfNull(processHelper, nameof(processHelper));
            ArgumentNullException.ThrowIfNull(logger, nameof(logger));

            this._processHelper = processHelper;
            this._logger = logger;
        }

        public int GetTotalMemorySlots()
        {
            var lines = GetMemorySlotOutput();
            // Case-insensitive, so "BANK" and "bank" both count; this call launches
            // system_profiler again and does not reuse other results.
            var count = lines.Count(x => x.StartsWith("Bank", StringComparison.OrdinalIgnoreCase));
            return count;
        }

        public async ValueTask<IEnumerable<MACMemoryDataType>> ParseMemoryDataType()
        {
            try
            {
                var lines = GetMemorySlotOutput();
                var data = TryParseSlots(lines);

                if (!data.Any())
                {
                    // The single-record fallback is only used when no Bank line was found.
                    data = Enumerable.Repeat(ParseMemory(lines), 1);
                }

                return data;
            }
            catch (Exception e)
            {
                // Every failure, including the key and format errors from ParseMemory, ends here
                // with an empty result instead of an exception.
                await this._logger.LogErrorAndSaveToDB(e, Resources.MSG_FAILED_PARSE_MEMORY_DATA);
                return Enumerable.Empty<MACMemoryDataType>();
            }
        }

        private string[] GetMemorySlotOutput()
        {
            var env = new Dictionary<string, string>()
            {
                { "LANG", "C" },
            };

            this._processHelper.LaunchProcess("system_profiler", "SPMemoryDataType", -1, out var output, out var error, out var exitCode, env, default!);
            // Lines are trimmed and blank ones dropped, so both parsers see labels without
            // indentation.
            return  output.Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
        }        

        /// <summary>
        /// Simple memory slot
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        private MACMemoryDataType ParseMemory(IEnumerable<string> lines)
        {
            //Ignoring line 1
            lines = lines.Skip(1);
            // Every line after the first must contain a colon and the keys must be distinct;
            // otherwise the slicing or ToDictionary throws. The key is the text before the first
            // colon, and the value is the trimmed text after it.
            var keyValuePairs = lines.ToDictionary(x => x[..x.IndexOf(':')], x => x[(x.IndexOf(':') + 1)..].Trim());

            //add capacity
            ulong capacity = 0;
            // A missing "Memory", "Type" or "Manufacturer" key throws KeyNotFoundException.
            var splitStr = keyValuePairs["Memory"].Split(' ');

            if (splitStr.Length > 1)
            {
                // "16 GB" gives size 16 and unit "GB", so capacity is 17179869184. A value with no
                // unit leaves capacity 0, and a failed parse makes size 0.
                ulong.TryParse(splitStr[0], out var size);
                capacity = GetMemoryCapacityInBytes(size, splitStr[1]);
            }
            
            //memory type
            SMBIOSMemoryType memoryType;
            // If parsing fails, memoryType keeps the enum's default value; Enum.TryParse matches
            // member names case-sensitively.
            Enum.TryParse(keyValuePairs["Type"], out memoryType);


            return new MACMemoryDataType()
            {
                Capacity = capacity,
                Manufacturer = keyValuePairs["Manufacturer"],
                MemoryType = memoryType,                
            };
        }

        /// <summary>
        /// This method tries to parse memory slots
        /// </summary>
        /// <param name="lines"></param>
        /// <returns></returns>
        private IEnumerable<MACMemoryDataType> TryParseSlots(string[] lines)
        {
            var slots = new List<MACMemoryDataType>();
            MACMemoryDataType ? memorySlot = null;

            foreach (var line in lines)
            {
                var lineItems = line.Split(' ');

                // A Bank line closes the previous slot, if any, before starting a new one, so
                // slots keep their output order.
                if (line.StartsWith("Bank", StringComparison.OrdinalIgnoreCase))
                {                    
                    if (memorySlot != null)
                    {
                        slots.Add(memorySlot);
                    }

                    //creates new slot
                    memorySlot = new MACMemoryDataType();
                    // Only colons are removed: "BANK 0/DIMM0:" is stored as "BANK 0/DIMM0".
                    memorySlot.Bank = line.Replace(":", string.Empty);
                }

                // Lines before the first Bank line are ignored; the property checks below are
                // separate ifs, but each line matches at most one label.
                if (memorySlot != null)
                {
                    //Size: 16 GB
                    if (line.StartsWith("Size:") && lineItems.Length == 3 && ulong.TryParse(lineItems[1], out var size))
                    {
                        memorySlot.Capacity = GetMemoryCapacityInBytes(size, lineItems[2]);
                    }

                    if (line.StartsWith("Type:") && lineItems.Length == 2 && Enum.TryParse<SMBIOSMemoryType>(lineItems[1], out var memoryType))
                    {
                        memorySlot.MemoryType = memoryType;
                    }

                    // The unit is ignored: "Speed: 2667 MHz" stores 2667.
                    if(line.StartsWith("Speed:") && lineItems.Length == 3 && uint.TryParse(lineItems[1], out var speed))
                    {
                        memorySlot.Speed = speed;
                    }

                    if(line.StartsWith("Manufacturer: "))
                    {
                        memorySlot.Manufacturer = line.Replace("Manufacturer: ", string.Empty);
                    }

                    if(line.StartsWith("Part Number: "))
                    {
                        memorySlot.PartNumber = line.Replace("Part Number: ", string.Empty);
                    }

                    if (line.StartsWith("Serial Number: "))
                    {
                        memorySlot.SerialNumber = line.Replace("Serial Number: ", string.Empty);
                    }
                }
            }

            // The last slot has no following Bank line to close it, so it is added here.
            if(memorySlot != null)
            {
                slots.Add(memorySlot);
            }

            return slots;
        }

        private ulong GetMemoryCapacityInBytes(ulong size, string unit)
        {
            // An unknown unit returns the size unchanged, as bytes. The multiplication is plain
            // ulong arithmetic, so "16 GB" gives 17179869184.
            return unit switch
            {
                "PB" => size * 1024 * 1024 * 1024 * 1024 * 1024,
                "TB" => size * 1024 * 1024 * 1024 * 1024,
                "GB" => size * 1024 * 1024 * 1024,
                "MB" => size * 1024 * 1024,
                "KB" => size * 1024,
                _ => size,
            };
        }
    }
}
