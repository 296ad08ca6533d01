/*
 * Reads the CPU temperature and sends it as a monitoring log, spacing reads by an interval that
 * shortens when the temperature exceeds a threshold. Each Executar call reloads the threshold and
 * both intervals from configuration, keeping the current value for any that are missing or
 * non-positive. It then returns early until the interval has passed since the last run. A zero
 * reading counts as no sensor data: no log is sent, but the timestamp still moves forward.
 */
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
    public class MonitorTemperatura : ITarefa
    {
        #region Parametros + Variáveis + Construtor

        /// <summary>
        /// Temperature threshold in Celsius.
        /// </summary>
        private int PARAMETRO_TEMPERATURA = 60;
        private int INTERVALO_PADRAO = 600; //10 Minutos
        private int INTERVALO_PICO = 10; //10 Segundos de pico 
        private int intervalo = 600;
        private DateTime? ultima_execucao;

        #endregion

        #region Executar + Parar

        public void Executar()
        {
            try
            {
                List<Model.ConfiguracaoMonitoramento> configuracoes = new Dominio.Repositorio.ConfiguracaoMonitoramentoRepositorio().Listar();
                Model.ConfiguracaoMonitoramento configuracao = configuracoes.FirstOrDefault(x => x.tipo_monitoramento_id == TipoMonitoramento.Temperatura);
                if (configuracao != null)
                {
                    PARAMETRO_TEMPERATURA = configuracao.parametro_monitoramento == null || configuracao.parametro_monitoramento <= 0 ? PARAMETRO_TEMPERATURA : (int)configuracao.parametro_monitoramento;
                    INTERVALO_PADRAO = configuracao.valor_inicial == null || configuracao.valor_inicial <= 0 ? INTERVALO_PADRAO : (int)configuracao.valor_inicial;
                    INTERVALO_PICO = configuracao.valor_pico == null || configuracao.valor_pico <= 0 ? INTERVALO_PICO : (int)configuracao.valor_pico;
                }

                // Returning here keeps the wait measured from the last real run.
                if (ultima_execucao != null && DateTime.Now < ultima_execucao.Value.AddSeconds(intervalo))
                    return;

                double temperatura_atual = Dispositivo.ObterTemperaturaCpuCelsius();

                // Caso seja zero, a informação do sensor não retornou nada.
                if (temperatura_atual == 0)
                {
                    // The interval is left unchanged, so the next attempt uses whatever the last
                    // valid reading chose.
                    ultima_execucao = DateTime.Now;
                    return;
                }

                // Example: with the default 60, a reading of 65 schedules the next read in 10 s,
                // while 50 waits 600 s.
                intervalo = temperatura_atual > PARAMETRO_TEMPERATURA ? INTERVALO_PICO : INTERVALO_PADRAO;

                MonitoramentoLog obj_log = new MonitoramentoLog { total_temperatura = temperatura_atual };
                MonitoramentoApi monitoramento = new MonitoramentoApi();
                monitoramento.GravarLogTemperatura(obj_log);
            }
            catch (Exception exp)
            {
                Logger.Corrente.Erro(exp);
            }

            // Also set after a caught exception, so a failure waits a full interval before
            // retrying.
            ultima_execucao = DateTime.Now;
        }

        public void Parar()
        {
        }

        #endregion
    }
}
