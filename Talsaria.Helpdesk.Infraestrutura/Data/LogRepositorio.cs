/*
 * Stores plain text log messages in a single-column SQLite table, which is created on construction
 * if it is missing. Callers read the messages oldest first by rowid and delete them by those same
 * rowids. The query helpers it calls come from BaseRepositorio.
 */
using log4net;
using Talsaria.Helpdesk.Model;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Talsaria.Helpdesk.Infraestrutura.Data
{
    public class LogRepositorio : BaseRepositorio
    {
        const string NOME_TABELA = "log_dados";

        public LogRepositorio()
        {
            CriaTabelaSeNecessario();
        }

        private void CriaTabelaSeNecessario()
        {
            // sqlite_master lists the schema objects, so a row with this name means the table
            // already exists and creation is skipped.
            string resultado = ExecutarScalar($"SELECT name FROM sqlite_master WHERE name='{NOME_TABELA}'");
            if (resultado != null && resultado == NOME_TABELA)
                return;

            // Only mensagem is declared; SQLite's implicit rowid serves as the id that Listar
            // reads and Excluir matches.
            Executar("CREATE TABLE log_dados (mensagem TEXT);", new List<KeyValuePair<string, object>>());

        }

        public List<LogTabela> Listar(int quantidade)
        {
            List<LogTabela> conteudos = new List<LogTabela>();
            // Rows come back in rowid order, capped at quantidade; in SQLite a negative LIMIT
            // means there is no cap.
            string sql = $@"SELECT rowid, mensagem
                              FROM {NOME_TABELA}
                              ORDER BY rowid
                              LIMIT {quantidade}";
            using (DbDataReader rdr = 
                Consulta(sql, new List<KeyValuePair<string, object>>()))
            {
                if (rdr.HasRows)
                {
                    while (rdr.Read())
                    {                       
                        // Ordinal 0 is rowid, read with the built-in ordinal overload; mensagem
                        // goes through the name-based extension, which turns a NULL column into
                        // null.
                        LogTabela log = new LogTabela
                        {
                            Id = rdr.GetInt64(0),
                            Mensagem = rdr.GetString("mensagem")
                        };
                        conteudos.Add(log);
                    }
                }
                rdr.Close();
            }
            return conteudos;
        }

        public bool Adicionar(string mensagem)
        {
            List<KeyValuePair<string, object>> parametros = new  List<KeyValuePair<string, object>>();
            parametros.Add(
                new KeyValuePair<string, object>("mensagem", mensagem));
            // Returns true when the base helper returns a positive count.
            return Adicionar(NOME_TABELA, parametros) > 0;

        }

        public bool Excluir(params long[] id)
        {
            // Ids are joined as "3, 7", which gives WHERE rowid IN (3, 7); the result is true when
            // Executar returns a positive count.
            string iDString = string.Join(", ", id);

            return Executar($"DELETE FROM {NOME_TABELA} \r\n" +
                            $"                                         WHERE rowid IN ({iDString})",
                               new List<KeyValuePair<string, object>>()) > 0;
        }
    }
}
