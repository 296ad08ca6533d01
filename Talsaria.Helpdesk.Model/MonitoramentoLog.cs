/*
 * One record shape for any monitoring reading; tipo_monitoramento decides which fields are
 * meaningful. It holds disk name, used and free space, usage percentage, temperature, memory used,
 * the top consuming programs, and integer counters of disk-health events. Unused fields stay at
 * zero, and top_consumo_programas is not initialized, so it may be null.
 */
using Talsaria.Helpdesk.Model.Enums;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Model
{
    public class MonitoramentoLog
    {
        public TipoMonitoramento tipo_monitoramento { get; set; }
        public string disco_nome { get; set; }
        public double total_espaco_utilizado { get; set; }
        public double total_porcentagem_utilizado { get; set; }
        public double total_temperatura { get; set; }
        public double total_memoria_utilizado { get; set; }
        public double total_espaco_livre { get; set; }
        public List<ProgramasConsumo> top_consumo_programas { get; set; }
        public int total_setores_defeituosos { get; set; }
        public int total_tentativas_spin_up { get; set; }
        public int total_eventos_realocacao { get; set; }
        public int total_correcoes_pendentes { get; set; }
        public int total_falhas_escrita_leitura { get; set; }
    }
}
