/*
 * Reads the processor temperature in Celsius on each check, logs it at debug level, and returns it
 * as a single temperature log, choosing the next interval from the limit.
 */
using System;
using System.Collections.Generic;
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Model.Enums;

namespace Talsaria.Helpdesk.Agente.Service.Monitoramento
{
    public class MonitorTemperatura : MonitorBase
    {
        protected override IEnumerable<MonitoramentoLog> ExecutarVerificacao(int parametroMonitoramento, int intervaloPadrao, int intervaloPico)
        {
            double temperatura = Infraestrutura.Sistema.Dispositivo.ObterTemperaturaCpuCelsius();
            _log.DebugFormat("Temperatura: {0}", temperatura);
            // A reading of 0 is treated as unavailable: only the last-run time is updated and
            // nothing is returned, so the interval stays as it was.
            if (temperatura == 0)
            {
                AtualizarUltimaExecucao(DateTime.Now);
                return null;
            }

            // Example: with limit 60, a reading of 72.5 selects peak interval 10; 60 or below
            // keeps 600.
            var intervalo = temperatura > parametroMonitoramento ? intervaloPico : intervaloPadrao;
            AtualizarValorIntervalo(intervalo);

            return CriarEnumerableRetornoUnico(new MonitoramentoLog
            {
                tipo_monitoramento = TipoMonitoramento.Temperatura,
                total_temperatura = temperatura
            });
        }

		#region [ Valores Padrões ]

		protected override int ObterIntervaloInicial()
        {
            return 600;
        }

		protected override int ObterIntervaloPadrao()
        {
            return 600;
        }

		protected override int ObterParametroPadrao()
        {
            return 60;
        }

		protected override int ObterIntervaloPico()
        {
            return 10;
        }

		protected override TipoMonitoramento ObterTipoMonitoramento()
        {
            return TipoMonitoramento.Temperatura;
        }

		#endregion
	}
}
