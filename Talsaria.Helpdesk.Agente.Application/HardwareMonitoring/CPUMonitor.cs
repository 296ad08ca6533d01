using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.HardwareMonitoring
{
    /// <summary>
    /// Processor load as a percentage; above the limit the log also lists the programs using the
    /// most processor time.
    /// </summary>
    public class CPUMonitor : MonitorBase
    {
        private readonly IDeviceInfo _deviceInfo;

        public CPUMonitor(IConfiguracaoMonitoramentoService configuracaoMonitoramentoService, IDeviceInfo deviceInfo)
            : base(configuracaoMonitoramentoService)
        {
            ArgumentNullException.ThrowIfNull(deviceInfo);

            _deviceInfo = deviceInfo;
        }

        protected override TipoMonitoramento MonitoringType => TipoMonitoramento.CPU;

        protected override int DefaultParameter => 80;

        protected override int DefaultInterval => 300;

        protected override int PeakInterval => 10;

        protected override async Task<IEnumerable<MonitoramentoLog>> VerifyAsync(int parameter)
        {
            // Where the platform reports usage summed over the cores, the factor brings it back to
            // a share of the whole processor.
            double divisionFactor = Math.Max(1u, await _deviceInfo.GetCpuUsageDivisionFactorAsync());
            var cpuUsage = Math.Round(await _deviceInfo.GetCpuUsagePercentAsync() / divisionFactor, 2);

            // Strictly greater: a reading equal to the limit counts as normal.
            var peak = cpuUsage > parameter;
            UpdateInterval(peak);

            IEnumerable<ProgramaConsumo> topPrograms = null;

            if (peak)
            {
                topPrograms = (await _deviceInfo.GetSoftwaresHighCPUAsync())
                    .Select(x => new ProgramaConsumo
                    {
                        NomePrograma = x.NomePrograma,
                        ConsumoProcessamento = Math.Round(x.ConsumoProcessamento / divisionFactor, 2)
                    })
                    .ToList();
            }

            return new[]
            {
                new MonitoramentoLog
                {
                    TipoMonitoramento = TipoMonitoramento.CPU,
                    TotalPorcentagemUtilizado = cpuUsage,
                    TopConsumoProgramas = topPrograms
                }
            };
        }
    }
}
