using Talsaria.Helpdesk.Agente.Application.Interfaces.Hardware;
using Talsaria.Helpdesk.Agente.Application.Services.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.HardwareMonitoring
{
    /// <summary>
    /// Percentage of RAM in use; above the limit the log also lists the programs using the most
    /// memory.
    /// </summary>
    public class RAMMemoryMonitor : MonitorBase
    {
        private readonly IDeviceInfo _deviceInfo;

        public RAMMemoryMonitor(IConfiguracaoMonitoramentoService configuracaoMonitoramentoService, IDeviceInfo deviceInfo)
            : base(configuracaoMonitoramentoService)
        {
            ArgumentNullException.ThrowIfNull(deviceInfo);

            _deviceInfo = deviceInfo;
        }

        protected override TipoMonitoramento MonitoringType => TipoMonitoramento.Memoria;

        protected override int DefaultParameter => 90;

        protected override int DefaultInterval => 300;

        protected override int PeakInterval => 10;

        protected override async Task<IEnumerable<MonitoramentoLog>> VerifyAsync(int parameter)
        {
            var ramUsage = Math.Round(await _deviceInfo.GetRAMUsagePercentAsync(), 1);

            // Strictly greater: a reading equal to the limit counts as normal.
            var peak = ramUsage > parameter;
            UpdateInterval(peak);

            return new[]
            {
                new MonitoramentoLog
                {
                    TipoMonitoramento = TipoMonitoramento.Memoria,
                    TotalMemoriaUtilizado = ramUsage,
                    TopConsumoProgramas = peak ? await _deviceInfo.GetSoftwaresHighMemoryAsync() : null
                }
            };
        }
    }
}
