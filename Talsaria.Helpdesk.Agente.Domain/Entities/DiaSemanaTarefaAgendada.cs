/*
 * Links one DayOfWeek to a scheduled task through TarefaAgendadaId. Beyond the base Id, equality
 * and the hash use the day and the foreign key but not the TarefaAgendada navigation object, so
 * whether that object is loaded does not change the result.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class DiaSemanaTarefaAgendada : BaseEntity<DiaSemanaTarefaAgendada>
    {
        public DayOfWeek DiaDaSemana { get; set; }
        public int TarefaAgendadaId { get; set; }
        public TarefaAgendada TarefaAgendada { get; set; }

        public override bool Equals(DiaSemanaTarefaAgendada diaSemana)
        {
            if (!base.Equals(diaSemana)) return false;

            return  DiaDaSemana == diaSemana.DiaDaSemana
                && TarefaAgendadaId == diaSemana.TarefaAgendadaId;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(base.GetHashCode(), DiaDaSemana, TarefaAgendadaId);
        }
    }
}
