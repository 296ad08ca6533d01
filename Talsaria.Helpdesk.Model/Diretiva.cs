/*
 * Describes a directive with its TipoDiretiva, an active flag, its scripts and schedule values
 * kept as strings, one group per schedule kind.
 */
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Model
{
    public class Diretiva
    {
        public string descricao { get; set; }

        public TipoDiretiva TipoDiretiva { get; set; }

        public string tipo_continuo { get; set; }

        public string tipo_unica_vez { get; set; }

        public string tipo_semanal_dias { get; set; }

        public string tipo_semanal_hora { get; set; }

        public string tipo_diario_hora { get; set; }

        public string tipo_mensal_dia { get; set; }

        public string tipo_mensal_horario { get; set; }

        public bool is_ativo { get; set; }

        /// <summary>
        /// Not initialized, so it is null on a new instance until assigned.
        /// </summary>
        public List<Script> Scripts { get; set; }
    }
}
