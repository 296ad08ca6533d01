using Talsaria.Helpdesk.Agente.Application.HardwareMonitoring.Interfaces;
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
    /// Base of the monitors that IHardwareMonitorManager holds and runs together. Each monitor reads
    /// its stored settings on every call but only measures once its interval has passed: the
    /// standard interval, or the peak interval after a reading above the parameter.
    /// </summary>
    public abstract class MonitorBase : IMonitorBase
    {
        private readonly IConfiguracaoMonitoramentoService _configuracaoMonitoramentoService;
        private DateTime? _lastExecution;
        private int _interval;
        private int _parameter;
        private int _defaultInterval;
        private int _peakInterval;

        protected MonitorBase(IConfiguracaoMonitoramentoService configuracaoMonitoramentoService)
        {
            ArgumentNullException.ThrowIfNull(configuracaoMonitoramentoService);

            _configuracaoMonitoramentoService = configuracaoMonitoramentoService;
            _parameter = DefaultParameter;
            _defaultInterval = DefaultInterval;
            _peakInterval = PeakInterval;
            _interval = DefaultInterval;
        }

        /// <summary>
        /// Type whose stored settings this monitor reads.
        /// </summary>
        protected abstract TipoMonitoramento MonitoringType { get; }

        /// <summary>
        /// Limit used while no positive parameter is stored.
        /// </summary>
        protected abstract int DefaultParameter { get; }

        /// <summary>
        /// Seconds between readings while no positive initial value is stored.
        /// </summary>
        protected abstract int DefaultInterval { get; }

        /// <summary>
        /// Seconds between readings above the limit while no positive peak value is stored.
        /// </summary>
        protected abstract int PeakInterval { get; }

        /// <summary>
        /// Returns no entry while the interval since the last reading has not passed.
        /// </summary>
        public async Task<IEnumerable<MonitoramentoLog>> ExecuteAsync()
        {
            await LoadConfigurationAsync();

            // A new interval from the settings only counts after the next reading; until then the
            // interval chosen by the last reading gates the call.
            if (_lastExecution.HasValue && DateTime.Now < _lastExecution.Value.AddSeconds(_interval))
                return Enumerable.Empty<MonitoramentoLog>();

            try
            {
                return await VerifyAsync(_parameter) ?? Enumerable.Empty<MonitoramentoLog>();
            }
            finally
            {
                // Also recorded when the reading throws, so a failure waits a full interval before
                // it is tried again.
                _lastExecution = DateTime.Now;
            }
        }

        /// <summary>
        /// Takes one reading; parameter is the limit from the settings or the default.
        /// </summary>
        protected abstract Task<IEnumerable<MonitoramentoLog>> VerifyAsync(int parameter);

        /// <summary>
        /// Chooses the wait before the next reading: the peak interval when the reading was above
        /// the limit, else the standard one.
        /// </summary>
        protected void UpdateInterval(bool peak)
        {
            _interval = peak ? _peakInterval : _defaultInterval;
        }

        private async Task LoadConfigurationAsync()
        {
            var configuracao = (await _configuracaoMonitoramentoService.GetAllAsync()).FirstOrDefault(x => x.Tipo == MonitoringType);

            if (configuracao is null)
                return;

            // A null or non-positive setting keeps the value already held, the default or the last
            // valid stored one, so a bad row never sets a limit or an interval to zero.
            _parameter = configuracao.ParametroMonitoramento > 0 ? configuracao.ParametroMonitoramento.Value : _parameter;
            _defaultInterval = configuracao.ValorInicial > 0 ? configuracao.ValorInicial.Value : _defaultInterval;
            _peakInterval = configuracao.ValorPico > 0 ? configuracao.ValorPico.Value : _peakInterval;
        }
    }
}
