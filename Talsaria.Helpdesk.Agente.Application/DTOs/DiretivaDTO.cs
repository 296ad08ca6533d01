/*
 * Directive definition: a description, a schedule type, one string field for each schedule kind,
 * an active flag and its attached scripts.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Talsaria.Helpdesk.Agente.Domain.Enums;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
    [ExcludeFromCodeCoverage]
    public class DiretivaDTO
    {
        public string descricao { get; set; }

        /// <summary>
        /// TipoDiretiva is PascalCase, unlike the snake_case fields around it, so its JSON key
        /// follows a different style.
        /// </summary>
        public TipoDiretiva TipoDiretiva { get; set; }
        /// <summary>
        /// All schedule values are strings, so days and times must be parsed by whoever reads them.
        /// </summary>
        public string tipo_continuo { get; set; }
        public string tipo_unica_vez { get; set; }
        public string tipo_semanal_dias { get; set; }
        public string tipo_semanal_hora { get; set; }
        public string tipo_diario_hora { get; set; }
        public string tipo_mensal_dia { get; set; }
        public string tipo_mensal_horario { get; set; }
        public bool is_ativo { get; set; }
        public List<ScriptDTO> Scripts { get; set; }
    }
}
