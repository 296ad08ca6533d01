/*
 * Describes one scheduled task: directive, name, schedule kind, date, time, weekdays, month days,
 * script, last run and active flag.
 */
using Talsaria.Helpdesk.Model.Enums;
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Model
{
    public class TarefaAgendadaModel
    {
        /// <summary>
        /// Creates both day lists empty so callers can add at once, though a setter can still
        /// replace either with null.
        /// </summary>
        public TarefaAgendadaModel()
        {
            Dias = new List<int>();
            DiasSemana = new List<DayOfWeek>();
        }

        public int Id { get; set; }
        public int IdDiretiva { get; set; }
        public string Diretiva { get; set; }
        public string Nome { get; set; }
        public TipoDiretiva Tipo { get; set; }
        /// <summary>
        /// Null means no date is set; Hora is a time of day that defaults to zero.
        /// </summary>
        public DateTime? Data { get; set; }
        public TimeSpan Hora { get; set; }
        public List<DayOfWeek> DiasSemana { get; set; }
        /// <summary>
        /// Day numbers are plain ints with no range check here.
        /// </summary>
        public List<int> Dias { get; set; }
        public string Script { get; set; }
        public TipoExtensaoScript TipoScript { get; set; }
        public DateTime? UltimaExecucao { get; set; }
        public bool Ativo { get; set; }
    }
}
