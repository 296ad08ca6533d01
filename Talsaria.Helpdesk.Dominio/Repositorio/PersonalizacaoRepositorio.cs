/*
 * Keeps one row of display and real-time settings in the SQLite table 'personalizacao' and reads
 * it back as a PersonalizacaoModel. The constructor first creates the table with its four original
 * columns and then adds any later column that is missing, so an older database file gains the
 * newer columns when it is opened. Each setter uses the same pattern: it updates every row and,
 * only if no row was changed, inserts a new row holding just the columns that setter writes. Each
 * public and private method takes the repository lock before touching the database and releases it
 * in a finally block, so the update and the insert run under one lock.
 */
using System.Collections.Generic;
using System.Text;
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    /// <summary>
    /// Repositório responsável pela persistência das informações de personalização, acessando a tabela 'personalizacao'
    /// </summary>
    public class PersonalizacaoRepositorio : BaseRepositorio
    {
        /// <summary>
        /// Creation must come before alteration, because the ALTER TABLE statements need the table
        /// to exist.
        /// </summary>
        public PersonalizacaoRepositorio() { 
            CriaTabelaSeNecessario();
            AlteraTabelaSeNecessario();
        }

        private void CriaTabelaSeNecessario()
        {
            try
            {
                TravarMutex();
                // The query returns the table name only if the table is already listed in
                // sqlite_master; in that case nothing is created.
                string tabelaPersonalizacao = ExecutarScalar("SELECT name FROM sqlite_master WHERE name='personalizacao'");
                if (tabelaPersonalizacao != null && tabelaPersonalizacao == "personalizacao") return;

                // The table has no primary key and no constraints; the setters below keep it to a
                // single row by updating everything before they insert.
                Executar("CREATE TABLE `personalizacao` ( `id` INTEGER, " +
                                                          "`header_cor` TEXT, " +
                                                          "`link_icone_online` TEXT, " +
                                                          "`link_icone_offline` TEXT);", new List<KeyValuePair<string, object>>());

            } finally { DestravarMutex(); }
        }
        
        private void AlteraTabelaSeNecessario()
        {
            try
            {
                TravarMutex();
                // Each column is checked on its own, so a table that has only some of the newer
                // columns gets only the missing ones. Columns are added without a default, so rows
                // that already exist hold null in them until a setter writes a value.
                if (!ExisteColuna("personalizacao", "visualiza_qrcode")) Executar("ALTER TABLE personalizacao ADD COLUMN visualiza_qrcode INTEGER", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("personalizacao", "executa_ping")) Executar("ALTER TABLE personalizacao ADD COLUMN executa_ping INTEGER", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("personalizacao", "url_temporeal")) Executar("ALTER TABLE personalizacao ADD COLUMN url_temporeal TEXT", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("personalizacao", "utiliza_websocket")) Executar("ALTER TABLE personalizacao ADD COLUMN utiliza_websocket INTEGER", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("personalizacao", "tempo_ping")) Executar("ALTER TABLE personalizacao ADD COLUMN tempo_ping INTEGER", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("personalizacao", "url_websocket")) Executar("ALTER TABLE personalizacao ADD COLUMN url_websocket TEXT", new List<KeyValuePair<string, object>>());
            }
            finally { DestravarMutex(); }
        }

        /// <summary>
        /// Obtem as informações de personalização
        /// </summary>
        public PersonalizacaoModel Obter()
        {
            try
            {
                TravarMutex();
                PersonalizacaoModel personalizacao = new PersonalizacaoModel();

                // The query has no WHERE or ORDER BY clause, and only the first row returned is
                // read.
                using (System.Data.Common.DbDataReader dr = Consulta("SELECT header_cor, link_icone_online, link_icone_offline, visualiza_qrcode, executa_ping, url_temporeal, utiliza_websocket, tempo_ping, url_websocket FROM personalizacao", new List<KeyValuePair<string, object>>()))
                {

                    // An empty table gives null, not a model with default values, so callers must
                    // check for null before using the result.
                    if (!dr.HasRows) return null;

                    dr.Read();
                    personalizacao.header_cor             = dr.GetString("header_cor");
                    personalizacao.link_icone_online      = dr.GetString("link_icone_online");
                    personalizacao.link_icone_offline     = dr.GetString("link_icone_offline");
                    // Flags are stored as integers, and only 1 counts as true; for example, a
                    // stored 0, or any value other than 1, gives false.
                    personalizacao.visualiza_qrcode       = dr.GetInt("visualiza_qrcode") == 1;
                    personalizacao.executa_ping           = dr.GetInt("executa_ping") == 1;
                    personalizacao.url_temporeal          = dr.GetString("url_temporeal");
                    personalizacao.utiliza_websocket      = dr.GetInt("utiliza_websocket") == 1;
                    personalizacao.tempo_ping             = dr.GetInt("tempo_ping");
                    personalizacao.url_websocket          = dr.GetString("url_websocket");
                }

                return personalizacao;
            }
            finally { DestravarMutex(); }
        }

        /// <summary>
        /// Adiciona ou atualiza as informações referentes a cor do cabeçalho
        /// </summary>
        public bool AdicionaOuAtualizaHeader(string header_cor)
        {
            try
            {
                TravarMutex();
                
                List<KeyValuePair<string, object>> lParametros = new List<KeyValuePair<string, object>>();
                lParametros.Add(new KeyValuePair<string, object>("header_cor", header_cor));

                // The condition "1=1" matches every row, so this call updates the column on all
                // rows that exist.
                int linhasAfetadas = Atualizar("personalizacao", lParametros, "1=1");

                if (linhasAfetadas > 0) return true;

                // This runs only when the table is empty. The new row gets only header_cor, and
                // its other columns stay null until their own setters run. The method returns true
                // on both paths.
                Adicionar("personalizacao", lParametros, false);

                return true;
            }
            finally { DestravarMutex(); }
        }


        /// <summary>
        /// Adiciona ou atualiza as informações referentes ao ícone de status online
        /// </summary>
        public bool AdicionaOuAtualizaIconeOnline(string link_icone_online)
        {
            try
            {
                TravarMutex();
                
                List<KeyValuePair<string, object>> lParametros = new List<KeyValuePair<string, object>>();
                lParametros.Add(new KeyValuePair<string, object>("link_icone_online", link_icone_online));

                // Same pattern as the header setter: update all rows, and insert only if none were
                // updated.
                int linhasAfetadas = Atualizar("personalizacao", lParametros, "1=1");

                if (linhasAfetadas > 0) return true;

                Adicionar("personalizacao", lParametros, false);

                return true;
            }
            finally { DestravarMutex(); }
        }


        /// <summary>
        /// Adiciona ou atualiza as informações referentes ao ícone de status off-line
        /// </summary>
        public bool AdicionaOuAtualizaIconeOffline(string link_icone_offline)
        {
            try
            {
                TravarMutex();
                
                List<KeyValuePair<string, object>> lParametros = new List<KeyValuePair<string, object>>();
                lParametros.Add(new KeyValuePair<string, object>("link_icone_offline", link_icone_offline));

                // Same pattern as the header setter: update all rows, and insert only if none were
                // updated.
                int linhasAfetadas = Atualizar("personalizacao", lParametros, "1=1");

                if (linhasAfetadas > 0) return true;

                Adicionar("personalizacao", lParametros, false);

                return true;
            }
            finally { DestravarMutex(); }
        }
        


        public bool AdicionaOuAtualizaVisualizacaoQRCode(bool visualiza_qrcode)
        {
            try
            {
                TravarMutex();
                
                List<KeyValuePair<string, object>> lParametros = new List<KeyValuePair<string, object>>();
                // The flag is written as 1 or 0, which matches how Obter reads it, where only 1
                // means true.
                lParametros.Add(new KeyValuePair<string, object>("visualiza_qrcode", visualiza_qrcode ? 1 : 0));

                int linhasAfetadas = Atualizar("personalizacao", lParametros, "1=1");

                if (linhasAfetadas > 0) return true;

                Adicionar("personalizacao", lParametros, false);

                return true;
            }
            finally { DestravarMutex(); }
            }




        /// <summary>
        /// Writes all five real-time settings in one statement, so they are updated or inserted
        /// together. Both flags are stored as 1 or 0.
        /// </summary>
        public bool AdicionaOuAtualizaTempoReal(bool executa_ping, string url_temporeal, bool utiliza_websocket, int tempo_ping, string url_websocket)
        {
            try
            {
                TravarMutex();
                
                List<KeyValuePair<string, object>> lParametros = new List<KeyValuePair<string, object>>();
                lParametros.Add(new KeyValuePair<string, object>("executa_ping", executa_ping ? 1 : 0));
                lParametros.Add(new KeyValuePair<string, object>("url_temporeal", url_temporeal));
                lParametros.Add(new KeyValuePair<string, object>("utiliza_websocket", utiliza_websocket ? 1 : 0));
                lParametros.Add(new KeyValuePair<string, object>("tempo_ping", tempo_ping));
                lParametros.Add(new KeyValuePair<string, object>("url_websocket", url_websocket));

                // For example, on an empty table the update changes 0 rows, so the insert below
                // creates the single row with these five columns set and the header and icon
                // columns left null.
                int linhasAfetadas = Atualizar("personalizacao", lParametros, "1=1");

                if (linhasAfetadas > 0) return true;

                Adicionar("personalizacao", lParametros, false);

                return true;
            }
            finally { DestravarMutex(); }
        }
    }
}
