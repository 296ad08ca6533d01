/*
 * Links a day number to a scheduled task. Dia is a plain int with no range check, and after the
 * base Id check equality compares it and TarefaAgendadaId, ignoring the navigation object.
 */
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
    public class DiaTarefaAgendada : BaseEntity<DiaTarefaAgendada>
    {
        public int Dia { get; set; }
        public int TarefaAgendadaId { get; set; }
        public TarefaAgendada TarefaAgendada { get; set; }


        public override bool Equals(DiaTarefaAgendada dia)
        {
            if (!base.Equals(dia)) return false;

            return Dia == dia.Dia && TarefaAgendadaId == dia.TarefaAgendadaId; 
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(base.GetHashCode(), Dia, TarefaAgendadaId);
        }
    }
}
