/*
 * Records disk usage and disk health counters at most once per configured interval. Each Executar
 * call reloads the monitoring configuration and takes the disk-space entry's valor_inicial as the
 * interval in seconds. It returns early if that many seconds have not passed since the last run.
 * Otherwise it sends one MonitoramentoLog per qualifying drive to MonitoramentoApi.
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
    public class MonitorEspacoDisco : ITarefa
    {
        /// <summary>
        /// Starts at 1800 seconds and is overwritten by any positive valor_inicial. A null, zero or
        /// negative value keeps the current value, and a later missing configuration does not
        /// restore 1800.
        /// </summary>
        private int INTERVALO_PADRAO = 1800;
        /// <summary>
        /// Null until the first run finishes, so the first call always collects.
        /// </summary>
        private DateTime? ultima_execucao;

        public void Executar()
        {
            try
            {
                ConfiguracaoMonitoramentoRepositorio repositorio_configuracoesmonitoramento = new ConfiguracaoMonitoramentoRepositorio();
                List<ConfiguracaoMonitoramento> configuracoesmonitoramento = repositorio_configuracoesmonitoramento.Listar();

                ConfiguracaoMonitoramento configuracaomonitoramento_atual = configuracoesmonitoramento.FirstOrDefault(x => x.tipo_monitoramento_id == TipoMonitoramento.EspacoDisco);

                if(configuracaomonitoramento_atual != null)
                {
                    this.INTERVALO_PADRAO = (configuracaomonitoramento_atual.valor_inicial.HasValue) && (configuracaomonitoramento_atual.valor_inicial.Value > 0) ? configuracaomonitoramento_atual.valor_inicial.Value : INTERVALO_PADRAO;
                }

                if (ultima_execucao.HasValue)
                {
                    // Example: with the last run at 10:00 and an interval of 1800, calls before
                    // 10:30 return here without reading the drives and without moving the
                    // timestamp.
                    if (DateTime.Now < ultima_execucao.Value.AddSeconds(INTERVALO_PADRAO))
                    {
                        return;
                    }
                }

                var DISCOS = Dispositivo.ListarUnidadesArmazenamento();

                foreach (var DISCO in DISCOS)
                {
                    // Only CD-ROM and removable drives are skipped; every other drive type is
                    // logged.
                    if (DISCO.tipo_drive != System.IO.DriveType.CDRom &&
                        DISCO.tipo_drive != System.IO.DriveType.Removable)
                    {
                        var LOG_MONITORAMENTO = new MonitoramentoLog()
                        {
                            disco_nome = DISCO.nome,
                            total_espaco_utilizado = DISCO.ObterEspacoUtilizado(),
                            total_setores_defeituosos = DISCO.ObterTotalSetoresDefeituosos(),
                            total_tentativas_spin_up = DISCO.ObterTotalTentativasSpinUp(),
                            total_eventos_realocacao = DISCO.ObterTotalEventosRealocacao(),
                            total_correcoes_pendentes = DISCO.ObterTotalCorrecoesPendentes(),
                            total_falhas_escrita_leitura = DISCO.ObterTotalFalhasEscritaLeitura()
                        };

                        new MonitoramentoApi().GravarLogEspacoDisco(LOG_MONITORAMENTO);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Corrente.Erro(ex);
            }

            // Set even when an exception was logged above, so a failing run also waits a full
            // interval before retrying.
            ultima_execucao = DateTime.Now;

            return;
        }

        public void Parar()
        {
        }
    }
}
