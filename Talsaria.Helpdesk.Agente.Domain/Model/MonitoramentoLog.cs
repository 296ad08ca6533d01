/*
 * Mutable snapshot of one monitoring sample: its monitoring type, disk name, totals for usage,
 * temperature, memory and free space, the top consuming programs, and five integer disk-health
 * counters.
 */
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Domain.Model {
    public class MonitoramentoLog {
        public TipoMonitoramento TipoMonitoramento { get; set; }
        public string DiscoNome { get; set; }

        public double TotalEspacoUtilizado { get; set; }
        public double TotalPorcentagemUtilizado { get; set; }
        public double TotalTemperatura { get; set; }
        public double TotalMemoriaUtilizado { get; set; }
        public double TotalEspacoLivre { get; set; }
        /// <summary>
        /// Null until assigned, so callers that enumerate it must check for null first.
        /// </summary>
        public IEnumerable<ProgramaConsumo> TopConsumoProgramas { get; set; }

        // Disk Health
        public int TotalSetoresDefeituosos { get; set; }
        /// <summary>
        /// These counters are plain ints, and each is 0 when it has not been set.
        /// </summary>
        public int TotalTentativasSpinUp { get; set; }
        public int TotalEventosRealocacao { get; set; }
        public int TotalCorrecoesPendentes { get; set; }
        public int TotalFalhasEscritaLeitura { get; set; }
    }
}
