using Talsaria.Helpdesk.Agente.Application.HardwareMonitoring.Interfaces;
using Talsaria.Helpdesk.Agente.Domain.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Talsaria.Helpdesk.Agente.Application.HardwareMonitoring.Manager
{
    /// <summary>
    /// Runs its monitors one after another, in the order they were added, and joins their logs.
    /// </summary>
    public class HardwareMonitorManager : IHardwareMonitorManager
    {
        private readonly List<MonitorBase> _monitors = new List<MonitorBase>();
        private List<MonitoramentoLog> _pendingLogs = new List<MonitoramentoLog>();

        public void Add(MonitorBase monitor)
        {
            _monitors.Add(monitor);
        }

        public void Remove(MonitorBase monitor)
        {
            _monitors.Remove(monitor);
        }

        /// <summary>
        /// A monitor that throws does not stop the others. Its errors are thrown once all have
        /// run, and the logs of that run are kept and returned with the next run, so no reading is
        /// lost.
        /// </summary>
        public async Task<IEnumerable<MonitoramentoLog>> ExecuteAsync()
        {
            var logs = _pendingLogs;
            var errors = new List<Exception>();
            _pendingLogs = new List<MonitoramentoLog>();

            foreach (var monitor in _monitors)
            {
                try
                {
                    logs.AddRange(await monitor.ExecuteAsync());
                }
                catch (Exception ex)
                {
                    errors.Add(ex);
                }
            }

            if (errors.Count > 0)
            {
                _pendingLogs = logs;
                throw new AggregateException(errors);
            }

            return logs;
        }
    }
}
