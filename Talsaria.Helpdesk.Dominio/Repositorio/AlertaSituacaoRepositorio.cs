/*
 * Keeps a local SQLite table of alert states, one row per recorded state, keyed by alert type and
 * an optional tag. The constructor first creates the table if it is absent, then adds the tag
 * column if it is missing; this order is required because the ALTER assumes the table exists.
 * ObterUltima reads back the newest row for a type, optionally filtered by tag, and Adicionar
 * appends a row stamped with the current time. Each method takes the base class mutex and releases
 * it in a finally block, so an exception never leaves it held.
 */
using System;
using System.Collections.Generic;
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Model.Enums;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    /// <summary>
    /// Localmente mantém uma tabela com a situação dos alertas do tipo de monitoramento
    /// </summary>
    public class AlertaSituacaoRepositorio : BaseRepositorio
    {
        public AlertaSituacaoRepositorio()
        {
            CriaTabelaSeNecessario();
            AlteraTabelaSeNecessario();
        }

        private void CriaTabelaSeNecessario()
        {
            try
            {
                TravarMutex();

                string sql = $"SELECT name FROM sqlite_master WHERE name='alerta_situacao'";

                string possuiTabela = ExecutarScalar(sql);

                // Only an exact match on the table name skips creation; a null or any other result
                // falls through to CREATE TABLE.
                if (possuiTabela != null)
                    if (possuiTabela == "alerta_situacao")
                        return;

                Executar(@"CREATE TABLE `alerta_situacao` (
                  `alerta_tipo_id` INTEGER, 
                  `situacao` INTEGER, 
                  `data` TEXT,
                  `tag` TEXT
                );", new List<KeyValuePair<string, object>>());
            }
            finally
            {

                DestravarMutex();
            }
        }

        private void AlteraTabelaSeNecessario()
        {
            try
            {
                TravarMutex();

                // Brings older tables, created without the tag column, up to the current schema; a
                // table just created above already has it.
                bool existeColuna = ExisteColuna("alerta_situacao", "tag");

                if (!existeColuna)
                {
                    Executar("ALTER TABLE alerta_situacao ADD COLUMN tag TEXT", new List<KeyValuePair<string, object>>());
                }
            }
            finally
            {

                DestravarMutex();
            }
        }

        public AlertaSituacao ObterUltima(TipoAlerta alerta_tipo_id, string tag = null)
        {
            try
            {
                TravarMutex();

                AlertaSituacao alerta = null;

                // The alert type is written into the SQL as its integer value, so a type with
                // value 4 yields "where alerta_tipo_id = 4". The tag, which comes from the caller,
                // is bound as a parameter instead.
                string sql = "select alerta_tipo_id, situacao, data, tag from alerta_situacao " +
                                         " where alerta_tipo_id = " + ((int)alerta_tipo_id).ToString();

                var parametros = new List<KeyValuePair<string, object>>();

                // With a null tag there is no tag filter, so the newest row for the type is
                // returned whatever its tag.
                if (tag != null)
                {
                    sql += " and tag=@tag";
                    parametros.Add(new KeyValuePair<string, object>("tag", tag));
                }

                // Rows are returned newest first by insertion order, so the single Read below gets
                // the latest state.
                sql += " order by rowid desc;";

                using (var  reader = Consulta(sql, parametros))
                {
                    // When nothing matches, null is returned rather than an empty object.
                    if (!reader.HasRows)
                        return alerta;

                    reader.Read();

                    DateTime dataBanco;
                    // If the stored text does not parse, TryParse leaves dataBanco at
                    // DateTime.MinValue rather than throwing.
                    DateTime.TryParse(reader.GetString("data"), out dataBanco);

                    alerta = new AlertaSituacao()
                    {
                        situacao = (Situacao)reader.GetInt("situacao"),
                        alerta_tipo_id = (TipoAlerta)reader.GetInt("alerta_tipo_id"),
                        data = dataBanco,
                        tag = reader.GetString("tag")
                    };

                    reader.Close();
                }


                return alerta;
            }
            finally
            {
                DestravarMutex();
            }
        }

        public bool Adicionar(AlertaSituacao alerta_situacao)
        {
            try
            {
                TravarMutex();

                // The stored time is always the local time of insertion at minute precision, with
                // seconds dropped; any data value on the argument is ignored.
                var parametros = new List<KeyValuePair<string, object>>()
                {
                    new KeyValuePair<string, object>("alerta_tipo_id", alerta_situacao.alerta_tipo_id),
                    new KeyValuePair<string, object>("situacao", alerta_situacao.situacao),
                    new KeyValuePair<string, object>("data", DateTime.Now.ToString("yyyy-MM-dd HH:mm"))
                };

                // The tag is only passed when it is set.
                if (alerta_situacao.tag != null)
                {
                    parametros.Add(new KeyValuePair<string, object>("tag", alerta_situacao.tag));
                }

                var linha = Adicionar("alerta_situacao", parametros);

                if (linha > 0)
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
