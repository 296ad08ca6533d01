/*
 * Keeps a SQLite table of process executions, where each row is identified by its process name,
 * path and version and also holds a description and a start time. Building the repository creates
 * the table if sqlite_master does not list it. Listar reads every row back into ProcessStart
 * objects, and AdicionarOuAtualizarProcesso first tries an update and inserts a row only when
 * nothing was updated. Each operation runs between TravarMutex and DestravarMutex, and the unlock
 * sits in a finally block so a failing query still releases the lock.
 */
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    public class ExecucaoProcessoRepositorio : BaseRepositorio
    {
        private const string NOME_TABELA = "execucao_processos";

        public ExecucaoProcessoRepositorio() {
            CriaTabelaSeNecessario();
        }

        private void CriaTabelaSeNecessario()
        {
            try
            {
                TravarMutex();

                // The call is made on the constant's side, so a null result, meaning the table is
                // absent, compares as false and the table is created.
                string jaExiste = ExecutarScalar("SELECT name FROM sqlite_master WHERE name='" + NOME_TABELA + "'");
                if (NOME_TABELA.Equals(jaExiste))
                    return;

                string sql =
                    "CREATE TABLE `"+NOME_TABELA+"` (`NomeProcesso` TEXT, " +
                    "                                `Descricao` TEXT, " +
                    "                                `Caminho` TEXT," +
                    "                                `Versao` TEXT, " +
                    "                                `DataInicio` TEXT);";
                // The DDL takes no parameters, so an empty parameter list is passed.
                Executar(sql, new List<KeyValuePair<string, object>>());
            }finally
            {
                DestravarMutex();
            }
        }

        public List<ProcessStart> Listar() {
            try
            {
                TravarMutex();

                List<ProcessStart> lista = new List<ProcessStart>();
                using (DbDataReader reader = Consulta(@"SELECT
	                                    NomeProcesso,
                                        Descricao,
	                                    Caminho,
	                                    Versao,
	                                    DataInicio
                                        FROM execucao_processos", new List<KeyValuePair<string, object>>()))
                {
                    // With an empty table the loop is skipped and an empty list is returned, never
                    // null.
                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            // DataInicio is stored as TEXT, so it is parsed back here; text that
                            // DateTime.Parse cannot read throws FormatException, and the mutex is
                            // still released by the finally block.
                            ProcessStart processo = new ProcessStart(
                                reader.GetString("NomeProcesso"), 
                                reader.GetString("Descricao"), 
                                reader.GetString("Caminho"), 
                                reader.GetString("Versao"), 
                                DateTime.Parse(reader.GetString("DataInicio"))
                            );

                            lista.Add(processo);
                        }
                       
                    }
                }

                return lista;
            }
            finally
            {
                DestravarMutex();
            }
        }

        public void AdicionarOuAtualizarProcesso(ProcessStart processo)
        {
            try
            {
                TravarMutex();

                List<KeyValuePair<string, object>> dadosNovaEntrada = new List<KeyValuePair<string, object>>();
                dadosNovaEntrada.Add(new KeyValuePair<string, object>("NomeProcesso", processo.ProcessName));
                dadosNovaEntrada.Add(new KeyValuePair<string, object>("Descricao", processo.ProcessDescription));
                dadosNovaEntrada.Add(new KeyValuePair<string, object>("Caminho", processo.ProcessPath));
                dadosNovaEntrada.Add(new KeyValuePair<string, object>("Versao", processo.ProcessVersion));
                dadosNovaEntrada.Add(new KeyValuePair<string, object>("DataInicio", processo.StartedTime));

                // Only name, path and version identify a row, so running the same process again
                // overwrites its description and start time instead of adding a row.
                Dictionary<string, object> condition = new Dictionary<string, object>() {
                    {"NomeProcesso", processo.ProcessName},
                    {"Caminho", processo.ProcessPath},
                    {"Versao", processo.ProcessVersion}
                };

                // A result of zero or less is treated as no matching row, which turns the call
                // into an insert.
                int resultado = Atualizar(NOME_TABELA, dadosNovaEntrada, CriarCondicoesAND(condition));
                if (resultado <= 0)
                { //insert
                    Adicionar(NOME_TABELA, dadosNovaEntrada, false);
                }
            }
            finally
            {
                DestravarMutex();
            }

        }

        /// <summary>
        /// Builds a parenthesised WHERE fragment that joins every key with AND. A null value
        /// becomes "is NULL", because "= NULL" never matches in SQL. Single quotes in values are
        /// doubled. For example, {NomeProcesso: "app", Caminho: null} gives "(NomeProcesso='app'
        /// AND Caminho is NULL)", and an empty dictionary gives "()".
        /// </summary>
        private string CriarCondicoesAND(Dictionary<string, object> values)
        {
            StringBuilder condicoes = new StringBuilder("(");
            int i = 0;
            foreach (var item in values)
            {
                if (item.Value == null)
                {
                    condicoes.Append(item.Key + " is NULL");
                }
                else
                {
                    condicoes.Append(string.Format("{0}='{1}'", item.Key, item.Value.ToString().Replace("'", "''")));
                }

                // Dictionary enumeration has no index, so the counter i puts the separator only
                // between items: with three entries, " AND " follows the first two and not the
                // third.
                if(i < values.Count - 1)
                    condicoes.Append(" AND ");

                i++;
            }
            condicoes.Append(")");

            return condicoes.ToString();
        }
    }
}
