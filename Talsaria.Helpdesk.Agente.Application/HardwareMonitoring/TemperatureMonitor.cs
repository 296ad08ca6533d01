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
    /// Processor temperature in degrees Celsius.
    /// </summary>
    public class TemperatureMonitor : MonitorBase
    {
        private readonly IDeviceInfo _deviceInfo;

        public TemperatureMonitor(IConfiguracaoMonitoramentoService configuracaoMonitoramentoService, IDeviceInfo deviceInfo)
            : base(configuracaoMonitoramentoService)
        {
            ArgumentNullException.ThrowIfNull(deviceInfo);

            _deviceInfo = deviceInfo;
        }

        protected override TipoMonitoramento MonitoringType => TipoMonitoramento.Temperatura;

        protected override int DefaultParameter => 60;

        protected override int DefaultInterval => 600;

        protected override int PeakInterval => 10;

        protected override async Task<IEnumerable<MonitoramentoLog>> VerifyAsync(int parameter)
        {
            var temperature = await _deviceInfo.GetCelsiusTemperatureAsync();

            // Zero means the machine has no sensor (or is virtual): nothing is logged and the
            // interval stays as it was.
            if (temperature == 0)
                return Enumerable.Empty<MonitoramentoLog>();

            UpdateInterval(temperature > parameter);

            return new[]
            {
                new MonitoramentoLog
                {
                    TipoMonitoramento = TipoMonitoramento.Temperatura,
                    TotalTemperatura = temperature
                }
            };
        }
    }
}
