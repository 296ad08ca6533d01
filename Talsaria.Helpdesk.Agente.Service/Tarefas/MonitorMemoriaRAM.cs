/*
 * Samples RAM usage, reports it through MonitoramentoApi, and shortens the sampling interval while
 * usage is high. Each Executar call reloads the memory configuration. It skips sampling until
 * intervalo seconds have passed since the last run. After a sample it sets intervalo to
 * INTERVALO_PICO when usage exceeds the threshold and to INTERVALO_PADRAO otherwise. Above the
 * threshold the log also carries the per-program memory list.
 */
using Talsaria.Helpdesk.Dominio.Repositorio;
using Talsaria.Helpdesk.Dominio.Servico.Monitoramento;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Infraestrutura.Sistema;
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Model.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Dispositivo = Talsaria.Helpdesk.Infraestrutura.Sistema.Dispositivo;

namespace Talsaria.Helpdesk.Agente.Service.Tarefas
{
    public class MonitorMemoriaRAM : ITarefa
    {
        /// <summary>
        /// Threshold compared with ObterPorcentagemUtilizada. A positive parametro_monitoramento
        /// replaces it and stays in place even if the configuration later disappears.
        /// </summary>
        private int PARAMETRO_MEMORIA_RAM = 90;
        private int INTERVALO_PADRAO = 300;
        private int INTERVALO_PICO = 10;
        /// <summary>
        /// This is the wait actually applied, chosen only after a sample. Changes to the two
        /// configured intervals therefore take effect only once the next sample has been taken.
        /// </summary>
        private int intervalo = 300;
        private DateTime? ultima_execucao;

        public void Executar()
        {
            try
            {
                ConfiguracaoMonitoramentoRepositorio repositorio_configuracoesmonitoramento = new ConfiguracaoMonitoramentoRepositorio();
                List<ConfiguracaoMonitoramento> configuracoesmonitoramento = repositorio_configuracoesmonitoramento.Listar();

                ConfiguracaoMonitoramento configuracaomonitoramento_atual = configuracoesmonitoramento.FirstOrDefault(x => x.tipo_monitoramento_id == TipoMonitoramento.MemoriaRAM);

                if (configuracaomonitoramento_atual != null)
                {
                    this.PARAMETRO_MEMORIA_RAM = (configuracaomonitoramento_atual.parametro_monitoramento.HasValue) && (configuracaomonitoramento_atual.parametro_monitoramento.Value > 0) ? configuracaomonitoramento_atual.parametro_monitoramento.Value : PARAMETRO_MEMORIA_RAM;
                    this.INTERVALO_PADRAO = (configuracaomonitoramento_atual.valor_inicial.HasValue) && (configuracaomonitoramento_atual.valor_inicial.Value > 0) ? configuracaomonitoramento_atual.valor_inicial.Value : INTERVALO_PADRAO;
                    this.INTERVALO_PICO = (configuracaomonitoramento_atual.valor_pico.HasValue) && (configuracaomonitoramento_atual.valor_pico.Value > 0) ? configuracaomonitoramento_atual.valor_pico.Value : INTERVALO_PICO;
                }

                if (ultima_execucao.HasValue)
                {
                    if (DateTime.Now < ultima_execucao.Value.AddSeconds(intervalo))
                    {
                        return;
                    }
                }

                MemoriaRam memoria = Dispositivo.ObterInformacoesMemoriaRam();

                double porcentagem_utilizacao_memoria = memoria.ObterPorcentagemUtilizada();

                // Example: usage 95 with threshold 90 gives the next sample after 10 seconds;
                // usage 50 gives 300.
                intervalo = porcentagem_utilizacao_memoria > PARAMETRO_MEMORIA_RAM ? INTERVALO_PICO : INTERVALO_PADRAO;

                // The percentage is rounded to one decimal for the log, for example 87.46 becomes
                // 87.5.
                MonitoramentoLog LOG_MONITORAMENTO = new MonitoramentoLog()
                {
                    total_memoria_utilizado = Math.Round(porcentagem_utilizacao_memoria, 1)
                };

                if (porcentagem_utilizacao_memoria > PARAMETRO_MEMORIA_RAM)
                {
                    LOG_MONITORAMENTO.top_consumo_programas = Dispositivo.ListarProgramasComUsoMemoria();
                }

                new MonitoramentoApi().GravarLogMemoria(LOG_MONITORAMENTO);
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }

            // Set even after a logged failure, so a failing sample still waits the current
            // intervalo before the next try.
            ultima_execucao = DateTime.Now;

            return;
        }

        public void Parar()
        {
        }
    }
}
