/*
 * Builds per-process CPU and memory usage records on macOS by pairing rows from the CPU and memory
 * parsers with readable process names. Each public method gets its rows from one parser, then
 * projects each row into a ProgramaConsumo. Names come from GetLocalizedName, which tries the
 * application helper, then the ps name parser, then the row's command text. The memory path also
 * reads the machine's total memory once per call, so it can turn each process size into a
 * percentage.
 */
using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware.MAC;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.CPU;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Helpers;
using Talsaria.Helpdesk.Agente.Application.Interfaces.SoftwareInfo.Memory;
using Talsaria.Helpdesk.Agente.Domain.Model;
using Talsaria.Helpdesk.Agente.Domain.Model.MAC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Versioning;

namespace Talsaria.Helpdesk.Agente.Application.SoftwareInfo
{
    [SupportedOSPlatform("MacOS")]
    public class MACTopProcessMemoryFacade : IMACTopProcessMemoryFacade
    {
        private readonly IMACPsProcessNameParser _macPsProcessNameParser;
        private readonly IMACNsApplicationHelper _macNsApplicationHelper;
        private readonly IMACTopMemoryParser _macTopMemoryParser;
        private readonly IMACTopCpuParser _macTopCpuParser;
        private readonly IMACHardwareDataTypeParser _macHardwareDataTypeParser;
        #region Constructor

        public MACTopProcessMemoryFacade(
            IMACPsProcessNameParser macPsProcessNameParser,
            IMACNsApplicationHelper macNsApplicationHelper,
            IMACTopMemoryParser macTopMemoryParser,
            IMACTopCpuParser macTopCpuParser,
            IMACHardwareDataTypeParser macHardwareDataTypeParser)
        {
            ArgumentNullException.ThrowIfNull(macPsProcessNameParser);
            ArgumentNullException.ThrowIfNull(macNsApplicationHelper);
            ArgumentNullException.ThrowIfNull(macTopMemoryParser);
            ArgumentNullException.ThrowIfNull(macTopCpuParser);
            ArgumentNullException.ThrowIfNull(macHardwareDataTypeParser);

            _macPsProcessNameParser = macPsProcessNameParser;
            _macNsApplicationHelper = macNsApplicationHelper;
            _macTopMemoryParser = macTopMemoryParser;
            _macTopCpuParser = macTopCpuParser;
            _macHardwareDataTypeParser = macHardwareDataTypeParser;

        }
        #endregion

        /// <inheritdoc/>
        public IEnumerable<ProgramaConsumo> GetApplicationsWithHighCpu()
        {
            var data = _macTopCpuParser.ParseData();

            // The Select is deferred: name lookups run only when the caller enumerates the result,
            // and again on each new enumeration.
            return data
                .Select(x =>
                {
                    var name = GetLocalizedName(x.Pid, x.Command);

                    return new ProgramaConsumo()
                    {
                        NomePrograma = name,
                        ConsumoProcessamento = x.CpuUsage,
                    };
                });
        }

        /// <inheritdoc/>
        public IEnumerable<ProgramaConsumo> GetApplicationsWithHighMemory(int processCount)
        {
            // Read once before the rows are mapped; the lambda below captures it, so every row is
            // divided by the same total.
            MACHardwareDataType hardwareData = _macHardwareDataTypeParser.ParseMacHardwareDataType();
            var memory = _macTopMemoryParser.ParseData(processCount);

            return memory
                .Select(x =>
                {
                    var name = GetLocalizedName(x.Pid, x.Command);

                    return new ProgramaConsumo()
                    {
                        NomePrograma = name,
                        ConsumoMemoria = x.MemorySize,
                        ConsumoMemoriaPorcentagem = Math.Round((double)x.MemorySize * 100 / hardwareData.Memory, 2),
                    };
                });
        }

        #region private methods

        /// <summary>
        /// Retorna o nome amigável do processo.
        /// </summary>
        /// <param name="pid">Process ID.</param>
        /// <param name="defaultValue">Valor de retorno caso não seja possível obter o valor.</param>
        /// <returns>Nome.</returns>
        private string GetLocalizedName(int pid, string defaultValue)
        {
            var retorno = _macNsApplicationHelper.GetLocalizedName(pid);

            // IsNullOrEmpty treats null and empty as missing, but a whitespace-only name from the
            // helper is kept.
            if (string.IsNullOrEmpty(retorno))
            {
                // The ?? falls back only on null, so an empty string from the ps parser is
                // returned as is rather than the command text.
                retorno = _macPsProcessNameParser.GetProcessName(pid) ?? defaultValue;
            }

            return retorno;
        }

        #endregion
    }
}
