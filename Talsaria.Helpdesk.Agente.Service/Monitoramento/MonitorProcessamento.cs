/*
 * Samples total processor usage on each check and, above the configured limit, reports up to ten
 * programs with the highest average usage. Per-program figures come from a list keyed by process
 * name. The list takes a baseline of summed processor time at construction and after every check,
 * and is updated at the start of the next check, so each program's period matches the processor
 * counter's. The reading also picks the next interval: short above the limit, standard otherwise.
 */
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Model.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Service.Monitoramento
{
    public class MonitorProcessamento : MonitorBase
    {
        /// <summary>
        /// Null when creation failed; every check then returns null without measuring.
        /// </summary>
        private readonly PerformanceCounter cpuCounter;

        /// <summary>
        /// One entry per distinct process name; replaced by a fresh list after each check.
        /// </summary>
        private List<ProgramaProcessamento> todos_programas = new List<ProgramaProcessamento>();

        public MonitorProcessamento()
        {
            this.cpuCounter = ObterCpuCounter();
            // Takes the baseline for the first check, so its figures span from construction to
            // that check.
            AbasteceListaProgramas();
        }

        protected override IEnumerable<MonitoramentoLog> ExecutarVerificacao(int parametroMonitoramento, int intervaloPadrao, int intervaloPico)
        {
            // A counter that failed to open leaves nothing to measure, so no log is produced.
            if (cpuCounter == null)
                return null;

            // Programs were collected at the end of the previous run (or at construction), so each
            // is measured over the same period as the processor counter.
            VerificarListaProgramas();

            // Example: with limit 80, a reading of 85.3 selects the peak interval and fills the
            // program list; exactly 80 is not greater, so the standard interval applies and the
            // list stays null.
            var cpu_medido = Math.Round(cpuCounter.NextValue(), 2);
            AtualizarValorIntervalo(cpu_medido > parametroMonitoramento ? intervaloPico : intervaloPadrao);

            var monitoramento = new MonitoramentoLog
            {
                tipo_monitoramento = TipoMonitoramento.Processador,
                total_porcentagem_utilizado = cpu_medido,
                top_consumo_programas = cpu_medido > parametroMonitoramento ? ListarProgramasComUsoCPU() : null
            };

            // The list is rebuilt each run, so averages only cover the period up to the next
            // check.
            todos_programas = new List<ProgramaProcessamento>();
            AbasteceListaProgramas();

            return CriarEnumerableRetornoUnico(monitoramento);
        }

        private PerformanceCounter ObterCpuCounter()
        {
            try
            {
                var performanceCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                // The first NextValue of a rate counter has no earlier sample and returns 0, so
                // calling it here gives the first check a real reading.
                performanceCounter.NextValue();
                return performanceCounter;
            }
            catch (Exception ex)
            {
                // The failure is logged and null returned, which disables this monitor's checks.
                _log.Error(ex, true);
                return null;
            }
        }

		private void AbasteceListaProgramas()
        {
            try
            {
                var todos_processos = Infraestrutura.Sistema.Processo.BuscarTodosProcessos();
                foreach (var processo in todos_processos)
                {
                    // The Idle pseudo-process is skipped so its time is not counted as program
                    // usage.
                    if (processo.ProcessName == "Idle")
                        continue;

                    // Several processes can share a name; only the first creates an entry, and its
                    // baseline sums the processor time of every process with that name.
                    if (todos_programas.FirstOrDefault(x => x.nome == processo.ProcessName) == null)
                    {
                        var respectivos_processos = Process.GetProcessesByName(processo.ProcessName);
                        todos_programas.Add(new ProgramaProcessamento
                        {
                            nome = processo.ProcessName,
                            lastTime = DateTime.Now,
                            lastTotalProcessorTime = respectivos_processos.Sum(x => x.TotalProcessorTime.TotalMilliseconds),
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops filling; entries added before it stay in the list.
                _log.Error(ex, true);
            }
        }

		private void VerificarListaProgramas()
        {
            foreach (var monitorado in todos_programas)
            {
                monitorado.curTime = DateTime.Now;
                monitorado.total_verificacoes++;

                var respectivos_processos = Process.GetProcessesByName(monitorado.nome);
                // If every process with that name has exited, the current total is set to the
                // baseline, so the period shows no change in processor time.
                if (!respectivos_processos.Any())
                    monitorado.curTotalProcessorTime = monitorado.lastTotalProcessorTime;
                else
                    monitorado.curTotalProcessorTime = respectivos_processos.Sum(x => x.TotalProcessorTime.TotalMilliseconds);

                monitorado.CalculaCPU();
            }
        }

		private List<ProgramasConsumo> ListarProgramasComUsoCPU()
        {
            var retorno = new List<ProgramasConsumo>();
            // Example: of 15 programs with a positive average, the 10 highest are returned in
            // descending order; programs at zero are left out, so the list may be empty.
            List<ProgramaProcessamento> pior_cenario = todos_programas
                                                      .Where(x => x.MediaCPU() > 0)
                                                      .OrderByDescending(x => x.MediaCPU())
                                                      .Take(10)
                                                      .ToList();

            foreach (var programa in pior_cenario)
            {
                retorno.Add(new ProgramasConsumo
                {
                    nome_programa = programa.nome,
                    consumo_processamento = programa.MediaCPU()
                });
            }
            return retorno;
        }

		#region [ Valores Padrões ]

		/// <summary>
		/// Defaults: initial and standard interval 300, limit 80, peak interval 10.
		/// </summary>
		protected override int ObterIntervaloInicial()
        {
            return 300;
        }

		protected override int ObterIntervaloPadrao()
        {
            return 300;
        }

		protected override int ObterParametroPadrao()
        {
            return 80;
        }

		protected override int ObterIntervaloPico()
        {
            return 10;
        }

		protected override TipoMonitoramento ObterTipoMonitoramento()
        {
            return TipoMonitoramento.Processador;
        }

		#endregion
	}
}
