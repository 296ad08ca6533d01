/*
 * Samples total CPU load through a Windows performance counter and sends it as a monitoring log,
 * attaching up to ten of the busiest processes when the load passes a threshold. Each Executar
 * call reloads the thresholds from configuration and records per-name processor time for running
 * processes. It writes a log only once the current interval has elapsed since the last run. The
 * per-name list keeps collecting samples between logs and is replaced after each successful send.
 * A reading above the threshold shortens the next interval, and any other reading restores the
 * default.
 */
using Talsaria.Helpdesk.Dominio.Servico.Monitoramento;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Infraestrutura.Sistema;
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Model.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Service.Tarefas
{
    public class MonitorProcessamento : ITarefa
    {
        #region Parametros + Variáveis + Construtor

        private int PARAMETRO_PROCESSAMENTO = 80;
        private int INTERVALO_PADRAO = 300; //5 minutos
        /// <summary>
        /// Percentage threshold compared against the total CPU reading.
        /// </summary>
        private int INTERVALO_PICO = 10; //10 segundos de pico (Para captar os programas que apareceram nos segundos passados até chegarmos no PARAMETRO_PROCESSAMENTO
        /// <summary>
        /// Seconds to wait before the next log; reassigned after every reading.
        /// </summary>
        private int intervalo = 300;
        private DateTime? ultima_execucao;
        /// <summary>
        /// Null when the counter could not be created, which disables Executar for the life of this
        /// instance.
        /// </summary>
        private readonly PerformanceCounter cpuCounter;
        /// <summary>
        /// Per process name entries with baseline and current processor time, kept across calls
        /// until a log is sent.
        /// </summary>
        private List<ProgramaProcessamento> todos_programas = new List<ProgramaProcessamento>();

        public MonitorProcessamento()
        {
            cpuCounter = ObterCpuCounter();
        }

        #endregion

        #region Executar + Parar

        public void Executar()
        {
            try
            {
                // Returns before the try's end, so ultima_execucao is not updated here.
                if (cpuCounter == null)
                    return;

                //Espera 5 minutos para gerar o próximo log
                List<Model.ConfiguracaoMonitoramento> configuracoes = new Dominio.Repositorio.ConfiguracaoMonitoramentoRepositorio().Listar();
                Model.ConfiguracaoMonitoramento configuracao = configuracoes.FirstOrDefault(x => x.tipo_monitoramento_id == TipoMonitoramento.Processamento);
                if (configuracao != null)
                {
                    // A missing or non-positive configured value keeps the value already held, so
                    // only positive numbers ever replace a setting.
                    PARAMETRO_PROCESSAMENTO = configuracao.parametro_monitoramento == null || configuracao.parametro_monitoramento <= 0 ? PARAMETRO_PROCESSAMENTO : (int)configuracao.parametro_monitoramento;
                    INTERVALO_PADRAO = configuracao.valor_inicial == null || configuracao.valor_inicial <= 0 ? INTERVALO_PADRAO : (int)configuracao.valor_inicial;
                    INTERVALO_PICO = configuracao.valor_pico == null || configuracao.valor_pico <= 0 ? INTERVALO_PICO : (int)configuracao.valor_pico;
                }

                // These two run on every call, even when no log is due, so each program gets more
                // samples between logs.
                AbasteceListaProgramas();
                VerificarListaProgramas();

                // This return skips the timestamp update, so the wait still counts from the last
                // real run.
                if (ultima_execucao != null && DateTime.Now < ultima_execucao.Value.AddSeconds(intervalo))
                    return;

                // Because the counter was read when created or at the previous log, this value
                // covers the time since that read.
                double cpu_usage = Math.Round(cpuCounter.NextValue(), 2); // medição precisa

                // Example: with the default 80, a reading of 85.3 schedules the next log in 10 s,
                // while 40 waits 300 s.
                intervalo = cpu_usage > PARAMETRO_PROCESSAMENTO ? INTERVALO_PICO : INTERVALO_PADRAO;

                // Log principal
                MonitoramentoLog obj_log = new MonitoramentoLog { total_porcentagem_utilizado = cpu_usage };

                // Se passou do parametros, salva o top 10 processos
                if (cpu_usage > PARAMETRO_PROCESSAMENTO)
                {
                    obj_log.top_consumo_programas = ListarProgramasComUsoCPU();
                }

                MonitoramentoApi monitoramento = new MonitoramentoApi();
                monitoramento.GravarLogProcessamento(obj_log);

                // Starts a fresh window so the next log ranks only programs sampled after this
                // one; an exception earlier leaves the list intact.
                todos_programas = new List<ProgramaProcessamento>();
            }
            catch (Exception exp)
            {
                Logger.Corrente.Erro(exp);
            }

            // Reached after success or after a caught exception, so a failure also waits a full
            // interval.
            ultima_execucao = DateTime.Now;
        }

        public void Parar()
        {
        }
        #endregion

        private void AbasteceListaProgramas()
        {
            try
            {
                List<Process> processos = Processo.BuscarTodosProcessos();
                foreach (var item in processos)
                {
                    if (item.ProcessName == "Idle")
                        continue;

                    // Only one entry per name, so later calls add only names not seen yet in this
                    // window.
                    if (todos_programas.FirstOrDefault(x => x.nome == item.ProcessName) != null)
                        continue;

                    // Sums over every process sharing the name, so several instances of one
                    // program count as one entry.
                    Process[] procesosByname = Process.GetProcessesByName(item.ProcessName);

                    todos_programas.Add(new ProgramaProcessamento()
                    {
                        nome = item.ProcessName,
                        lastTime = DateTime.Now,
                        lastTotalProcessorTime = procesosByname.Sum(x => x.TotalProcessorTime.TotalMilliseconds)
                    });
                }
            }
            catch (Exception exp)
            {
                Logger.Corrente.Erro(exp);
            }
        }

        private void VerificarListaProgramas()
        {
            foreach (var item in todos_programas)
            {
                item.curTime = DateTime.Now;
                item.total_verificacoes = item.total_verificacoes + 1;
                Process[] procesosByname = Process.GetProcessesByName(item.nome);

                // A name with no running process keeps its baseline total as the current one.
                if (!procesosByname.Any())
                {
                    item.curTotalProcessorTime = item.lastTotalProcessorTime;
                }
                else
                {
                    item.curTotalProcessorTime = procesosByname.Sum(x => x.TotalProcessorTime.TotalMilliseconds);
                }

                item.CalculaCPU();
            }
        }

        private List<ProgramasConsumo> ListarProgramasComUsoCPU()
        {
            List<ProgramasConsumo> lConsumo = new List<ProgramasConsumo>();

            // Entries whose MediaCPU is zero or less are dropped, so the result can be empty and
            // never exceeds ten.
            List<ProgramaProcessamento> todos_programas_ordenados = todos_programas
                .Where(x => x.MediaCPU() > 0)
                .OrderByDescending(x => x.MediaCPU())
                .Take(10)
                .ToList();

            foreach (var item in todos_programas_ordenados)
            {
                lConsumo.Add(new ProgramasConsumo()
                {
                    nome_programa = item.nome,
                    consumo_processamento = item.MediaCPU()
                });
            }

            return lConsumo;
        }

        private PerformanceCounter ObterCpuCounter()
        {
            try
            {
                var counter = new PerformanceCounter("Processor", "% Processor Time", "_Total");
                // A rate counter's first NextValue has no earlier sample to compare with, so this
                // read sets the starting point for the later reading.
                counter.NextValue(); // primeira leitura
                return counter;
            }
            catch (Exception exp)
            {
                Logger.Corrente.Erro(exp);
                // Failure is logged and turned into null, which Executar checks before doing
                // anything.
                return null;
            }
        }
    }
}
