/*
 * Stores scheduled tasks in tarefa_agendada. Listar rebuilds each TarefaAgendadaModel from text
 * columns, parsing dates, times and comma-separated day lists. AtualizarOuAdicionar writes those
 * lists in the same comma-terminated form; it first tries an update keyed by id_diretiva and nome
 * and inserts only when nothing was updated. Excluir removes rows by id_diretiva alone. Every
 * method runs between TravarMutex and DestravarMutex, with the unlock in finally.
 */
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Infraestrutura;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    public class TarefaAgendadaRepositorio : BaseRepositorio
    {
        public List<TarefaAgendadaModel> Listar()
        {
            try
            {
                TravarMutex();

                var lista = new List<TarefaAgendadaModel>();
                using (var dr = Consulta("select id_diretiva, diretiva, nome, tipo, data, hora, dias_semana, dias, script, tipo_script, ativo, ultima_execucao from tarefa_agendada", new List<KeyValuePair<string, object>>()))
                {
                    if (!dr.HasRows)
                        return lista;

                    while (dr.Read())
                    {
                        var item = new TarefaAgendadaModel();
                        item.IdDiretiva = dr.GetInt("id_diretiva");
                        item.Diretiva = dr.GetString("diretiva");
                        item.Nome = dr.GetString("nome");
                        item.Tipo = (TipoDiretiva)dr.GetInt("tipo");
                        DateTime dt;
                        // Unparseable or empty text leaves Data unset rather than throwing. Hora
                        // and UltimaExecucao are handled the same way.
                        if (DateTime.TryParse(dr.GetString("data"), out dt))
                        {
                            item.Data = dt;
                        }
                        TimeSpan hr;
                        if (TimeSpan.TryParse(dr.GetString("hora"), out hr))
                        {
                            item.Hora = hr;
                        }
                        // Each token must be a DayOfWeek name or number, because Enum.Parse throws
                        // otherwise. The tokens written by AtualizarOuAdicionar are names such as
                        // Monday.
                        var d_semana = dr.GetString("dias_semana").SplitCheck();
                        if (d_semana != null && d_semana.Any())
                            d_semana.ToList().ForEach(d => item.DiasSemana.Add((DayOfWeek)Enum.Parse(typeof(DayOfWeek), d)));
                        // Each day token goes through short.Parse, so a non-numeric token throws
                        // out of Listar; the finally block still unlocks.
                        var dias = dr.GetString("dias").SplitCheck();
                        if (dias != null && dias.Any())
                            dias.ToList().ForEach(d => item.Dias.Add(short.Parse(d)));
                        // Any stored value above zero counts as active.
                        item.Ativo = dr.GetInt("ativo") > 0 ? true : false;
                        item.Script = dr.GetString("script");
                        item.TipoScript = (TipoExtensaoScript)dr.GetInt("tipo_script");
                        DateTime lastExec;
                        if (DateTime.TryParse(dr.GetString("ultima_execucao"), out lastExec))
                        {
                            item.UltimaExecucao = lastExec;
                        }
                        lista.Add(item);
                    }

                    dr.Close();
                }

                return lista;
            }
            finally
            {
                DestravarMutex();
            }
        }


        /// <summary>
        /// Returns true when the update touched a row or, failing that, when the insert returned an
        /// id above zero. The same parameter list serves both calls, so the insert uses the same
        /// keys the update matched on.
        /// </summary>
        public bool AtualizarOuAdicionar(TarefaAgendadaModel tarefa)
        {
            try
            {
                TravarMutex();

                var q = new List<KeyValuePair<string, object>>();
                q.Add(new KeyValuePair<string, object>("id_diretiva", tarefa.IdDiretiva));
                q.Add(new KeyValuePair<string, object>("diretiva", tarefa.Diretiva));
                q.Add(new KeyValuePair<string, object>("nome", tarefa.Nome));
                q.Add(new KeyValuePair<string, object>("tipo", tarefa.Tipo));
                q.Add(new KeyValuePair<string, object>("data", tarefa.Data));
                q.Add(new KeyValuePair<string, object>("hora", tarefa.Hora));
                System.Text.StringBuilder temp = new System.Text.StringBuilder();
                // Each entry is followed by a comma, so Monday and Friday become "Monday,Friday,"
                // and days 1 and 15 become "1,15,". Listar splits these strings back with
                // SplitCheck.
                tarefa.DiasSemana.ForEach(d => temp.AppendFormat("{0},", d));
                q.Add(new KeyValuePair<string, object>("dias_semana", temp.ToString()));
                // Clearing lets the builder be reused for Dias without carrying over the week-day
                // text.
                temp.Clear();
                tarefa.Dias.ForEach(d => temp.AppendFormat("{0},", d));
                q.Add(new KeyValuePair<string, object>("dias", temp.ToString()));
                q.Add(new KeyValuePair<string, object>("ativo", tarefa.Ativo));
                q.Add(new KeyValuePair<string, object>("script", tarefa.Script));
                q.Add(new KeyValuePair<string, object>("tipo_script", tarefa.TipoScript));
                // With no last run, ultima_execucao is left out of the parameter list entirely
                // rather than being sent as null.
                if (tarefa.UltimaExecucao.HasValue)
                    q.Add(new KeyValuePair<string, object>("ultima_execucao", tarefa.UltimaExecucao));

                var id = Atualizar("tarefa_agendada", q, "id_diretiva=@id_diretiva and nome=@nome");
                if (id > 0)
                    return true;

                id = Adicionar("tarefa_agendada", q, false);
                if (id > 0)
                    return true;

                return false;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Deletes every row with that id_diretiva regardless of nome, although updates match on
        /// both columns.
        /// </summary>
        public bool Excluir(TarefaAgendadaModel tarefa)
        {
            try
            {
                TravarMutex();

                var parametros = new List<KeyValuePair<string, object>>();
                parametros.Add(new KeyValuePair<string, object>("id_diretiva", tarefa.IdDiretiva));

                var id = Executar("DELETE FROM tarefa_agendada WHERE id_diretiva=@id_diretiva", parametros);
                if (id > 0)
                    return true;

                return false;
            }
            finally
            {
                DestravarMutex();
            }
        }
    }
}
