/*
 * Decides whether a scheduled task is due now, from its directive type, last run, time of day and
 * allowed weekdays or month days. CanExecute dispatches on the type, and the daily, weekly and
 * monthly checks share VerifyDay, which allows one run per day once the set time has passed. Every
 * check uses local DateTime.Now, and unknown types are never due.
 */
using Talsaria.Helpdesk.Agente.Domain.Entities;
using Talsaria.Helpdesk.Agente.Domain.Enums;
using System;
using System.Linq;

namespace Talsaria.Helpdesk.Agente.Application.Extensions
{
    public static class TarefaAgendadaExtensions
    {
        public static bool CanExecute(this TarefaAgendada tarefa)
        {
            switch (tarefa.Tipo)
            {
                case TipoDiretiva.Continuo:
                    return tarefa.VerifyRecurring();
                case TipoDiretiva.UnicaVez:
                    return tarefa.VerifyOneTime();
                case TipoDiretiva.Diario:
                    return tarefa.VerifyDaily();
                case TipoDiretiva.Semanal:
                    return tarefa.VerifyWeekly();
                case TipoDiretiva.Mensal:
                    return tarefa.VerifyMonthly();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Hora acts as an interval here: a task that has never run is due at once; otherwise it is
        /// due when the seconds since the last run reach Hora, so 00:30:00 needs 1800 seconds. A
        /// null Hora blocks every run after the first.
        /// </summary>
        public static bool VerifyRecurring(this TarefaAgendada tarefa)
        {
            if (tarefa.UltimaExecucao == null)
            {
                return true;
            }

            var totalSeconds = DateTime.Now.Subtract(tarefa.UltimaExecucao.Value).TotalSeconds;
            var horaSeconds = tarefa.Hora?.TotalSeconds;

            return totalSeconds >= horaSeconds.GetValueOrDefault() && horaSeconds.HasValue;
        }

        /// <summary>
        /// Runs at most once. It is not due if it already ran, has no Data, or Data is still in the
        /// future. It must also be at or past Data's time of day, so a task set for 15:00 on an
        /// earlier day waits until 15:00.
        /// </summary>
        public static bool VerifyOneTime(this TarefaAgendada tarefa)
        {
            if (tarefa.UltimaExecucao.HasValue)
            {
                return false;
            }
            if(!tarefa.Data.HasValue)
            {
                return false;
            }

            var exec = tarefa.Data.Value;
            var elapsedSeconds = DateTime.Now.Subtract(exec).TotalSeconds;
            if (elapsedSeconds < 0)
            {
                return false;
            }
            if (DateTime.Now.TimeOfDay.TotalSeconds < tarefa.Data.Value.TimeOfDay.TotalSeconds)
            {
                return false;
            }
            return true;
        }

        public static bool VerifyDaily(this TarefaAgendada tarefa)
        {
            return VerifyDay(tarefa.UltimaExecucao, tarefa.Hora);
        }

        public static bool VerifyWeekly(this TarefaAgendada tarefa)
        {
            // A null weekday list, or no entry matching today's weekday, means the task is not
            // due.
            if (tarefa.DiasSemanaTarefaAgendada?.Any(x => x.DiaDaSemana == DateTime.Now.DayOfWeek) != true)
            {
                return false;
            }

            return VerifyDay(tarefa.UltimaExecucao, tarefa.Hora);
        }

        public static bool VerifyMonthly(this TarefaAgendada tarefa)
        {
            // A null day list, or no entry matching today's day of the month, means the task is
            // not due.
            if (tarefa.DiasTarefaAgendada?.Any(x => x.Dia == DateTime.Now.Day) != true)
            {
                return false;
            }

            return VerifyDay(tarefa.UltimaExecucao, tarefa.Hora);
        }

        /// <summary>
        /// A null Hora means never due. A run on the same DayOfYear blocks the rest of that day;
        /// the year is not compared.
        /// </summary>
        private static bool VerifyDay(DateTime? ultimaExecucao, TimeSpan? hora)
        {
            if (hora == null)
            {
                return false;
            }

            if(ultimaExecucao != null)
            {
                if (ultimaExecucao.Value.DayOfYear == DateTime.Now.DayOfYear)
                {
                    return false;
                }
            }


            // Due once the local time of day reaches Hora, so 08:00 is due from 08:00:00 onward.
            return DateTime.Now.TimeOfDay.TotalSeconds >= hora.Value.TotalSeconds;
        }
    }
}
