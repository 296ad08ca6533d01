/*
 * Keeps this device's inventory snapshot in a local SQLite table, informacoes_dispositivo.
 * Constructing the repository creates the table when sqlite_master has no entry for it. It then
 * adds any columns that an existing table lacks, so the schema is complete before Listar or
 * AtualizarOuAdicionar run. Listar maps rows to Inventario objects, turning 0/1 integer columns
 * into booleans and the stored number into TipoAgent; AtualizarOuAdicionar does the reverse and
 * saves by updating all rows or, when none were updated, inserting one. Each step holds the
 * repository lock and releases it in a finally block.
 */
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;
using System.Collections.Generic;
using System.Data.Common;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    public class InformacoesDispositivoRepositorio : BaseRepositorio
    {
        public InformacoesDispositivoRepositorio()
        {
            // Creation must come before the column pass, because ExisteColuna and ALTER TABLE need
            // the table to exist; each of the two steps takes and releases the lock on its own.
            CriaTabelaSeNecessario();
            AlteraTabelaSeNecessario();
        }
        /// <summary>
        /// Checks sqlite_master for the table name and returns early when it is found, so CREATE
        /// TABLE runs only against a database that lacks the table.
        /// </summary>
        private void CriaTabelaSeNecessario()
        {
            try
            {
                TravarMutex();
                var tabela = ExecutarScalar(@"SELECT name FROM sqlite_master WHERE name='informacoes_dispositivo'");
                // A null result means no table of that name exists, and execution falls through to
                // the CREATE below.
                if (tabela != null && tabela == "informacoes_dispositivo") return;

                // Only the base columns are created here and the ALTER pass adds the rest; a
                // column added only to this statement would be missing from databases whose table
                // already exists.
                Executar(@"CREATE TABLE informacoes_dispositivo ( id INTEGER, hostname TEXT, ip_interno TEXT, ip_externo TEXT, sistema_operacional TEXT, sistema_operacional_licenca TEXT, sistema_operacional_servicepack TEXT, ram_total TEXT, versao_client TEXT, mobile_storage_interno_total TEXT, macaddres TEXT, cpu_usage TEXT, ram_usage TEXT, processador TEXT, temperatura_cpu TEXT, teamviewer_id TEXT, dominio TEXT, placa_mae TEXT, placa_mae_serial TEXT, mobile_storage_interno_disponivel TEXT, gps_latitude TEXT, gps_longitude TEXT, usuario_logado TEXT, total_processadores TEXT, arquitetura_sistema_operacional TEXT );",new List<KeyValuePair<string, object>>());
            }
            finally
            {
                DestravarMutex();
            }
        }
        /// <summary>
        /// Brings an existing table up to the column set that Listar and AtualizarOuAdicionar use.
        /// Each ALTER is guarded by ExisteColuna, so running this on every construction is
        /// repeatable: a column that is already present is skipped instead of being added a second
        /// time, which SQLite would reject as a duplicate column.
        /// </summary>
        private void AlteraTabelaSeNecessario()
        {
            try
            {
                TravarMutex();
                if (!ExisteColuna("informacoes_dispositivo", "numero_serial"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN numero_serial TEXT", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("informacoes_dispositivo", "sistema_operacional_disco"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN sistema_operacional_disco TEXT", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("informacoes_dispositivo", "sistema_operacional_versao_build"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN sistema_operacional_versao_build TEXT", new List<KeyValuePair<string, object>>());
                // Boolean flags such as this one are stored as INTEGER 1 or 0; the conversions are
                // in Listar and AtualizarOuAdicionar.
                if (!ExisteColuna("informacoes_dispositivo", "possui_antivirus"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN possui_antivirus INTEGER", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("informacoes_dispositivo", "placa_mae_product"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN placa_mae_product TEXT", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("informacoes_dispositivo", "placa_mae_modelo"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN placa_mae_modelo TEXT", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("informacoes_dispositivo", "modelo_notebook"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN modelo_notebook TEXT", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("informacoes_dispositivo", "firewall_ativo"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN firewall_ativo INTEGER", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("informacoes_dispositivo", "sistema_operacional_atualizado"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN sistema_operacional_atualizado INTEGER", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("informacoes_dispositivo", "update_ativo"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN update_ativo INTEGER", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("informacoes_dispositivo", "mobile_storage_interno_utilizado"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN mobile_storage_interno_utilizado TEXT", new List<KeyValuePair<string, object>>());
                // This column is already in the CREATE TABLE statement, so on a freshly created
                // table the check finds it and skips the ALTER; only tables without it get it
                // added.
                if (!ExisteColuna("informacoes_dispositivo", "mobile_storage_interno_disponivel"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN mobile_storage_interno_disponivel TEXT", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("informacoes_dispositivo", "mascara"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN mascara TEXT", new List<KeyValuePair<string, object>>());
                // Holds the underlying number of the TipoAgent enum, which Listar casts back to
                // the enum.
                if (!ExisteColuna("informacoes_dispositivo", "tipo_agent_id"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN tipo_agent_id INTEGER", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("informacoes_dispositivo", "is_notebook"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN is_notebook INTEGER", new List<KeyValuePair<string, object>>());
                if (!ExisteColuna("informacoes_dispositivo", "total_maximo_slots"))
                    Executar("ALTER TABLE informacoes_dispositivo ADD COLUMN total_maximo_slots INTEGER", new List<KeyValuePair<string, object>>());

            }
            finally
            {
                DestravarMutex();
            }
        }
        /// <summary>
        /// Returns one Inventario per table row; when the table is empty it returns an empty list,
        /// so this method never hands back null.
        /// </summary>
        public List<Inventario> Listar()
        {
            try
            {
                TravarMutex();
                List<Inventario> lista = new List<Inventario>();
                // Every column read below is listed here; id, cpu_usage, ram_usage and
                // temperatura_cpu are not read.
                using (DbDataReader reader = Consulta(@"SELECT hostname, ip_interno, ip_externo, sistema_operacional, sistema_operacional_licenca, sistema_operacional_servicepack, ram_total, 
                versao_client, mobile_storage_interno_total, macaddres, processador, teamviewer_id, dominio, placa_mae, placa_mae_serial, placa_mae_product,
                gps_latitude, gps_longitude, usuario_logado, total_processadores, arquitetura_sistema_operacional, possui_antivirus, placa_mae_modelo,
                numero_serial, sistema_operacional_disco, sistema_operacional_versao_build, modelo_notebook, firewall_ativo, sistema_operacional_atualizado,
                update_ativo, mobile_storage_interno_utilizado, mobile_storage_interno_disponivel, mascara, tipo_agent_id, is_notebook, total_maximo_slots FROM informacoes_dispositivo", new List<KeyValuePair<string, object>>()))
                {
                    // Returning here leaves the using block, which disposes the reader.
                    if (!reader.HasRows) return lista;
                    while (reader.Read())
                    {
                        // Each boolean field is true only when the stored integer is exactly 1, so
                        // 0, 2 or any other value reads as false. tipo_agent_id is cast straight
                        // to TipoAgent, so a number with no named member still produces that
                        // numeric enum value. total_processadores is set to 0 here and filled
                        // after the initializer.
                        Inventario informacoes = new Inventario()
                        {
                            hostname = reader.GetString("hostname"),
                            ip_interno = reader.GetString("ip_interno"),
                            ip_externo = reader.GetString("ip_externo"),
                            sistema_operacional = reader.GetString("sistema_operacional"),
                            sistema_operacional_licenca = reader.GetString("sistema_operacional_licenca"),
                            sistema_operacional_servicepack = reader.GetString("sistema_operacional_servicepack"),
                            ram_total = reader.GetString("ram_total"),
                            versao_client = reader.GetString("versao_client"),
                            mobile_storage_interno_total = reader.GetString("mobile_storage_interno_total"),
                            macaddres = reader.GetString("macaddres"),
                            processador = reader.GetString("processador"),
                            teamviewer_id = reader.GetString("teamviewer_id"),
                            dominio = reader.GetString("dominio"),
                            placa_mae = reader.GetString("placa_mae"),
                            placa_mae_serial = reader.GetString("placa_mae_serial"),
                            usuario_logado = reader.GetString("usuario_logado"),
                            arquitetura_sistema_operacional = reader.GetString("arquitetura_sistema_operacional"),
                            possui_antivirus = reader.GetInt("possui_antivirus") == 1 ? true : false,
                            numero_serial = reader.GetString("numero_serial"),
                            sistema_operacional_disco = reader.GetString("sistema_operacional_disco"),
                            sistema_operacional_versao_build = reader.GetString("sistema_operacional_versao_build"),
                            total_processadores = 0,
                            placa_mae_product = reader.GetString("placa_mae_product"),
                            placa_mae_modelo = reader.GetString("placa_mae_modelo"),
                            modelo_notebook = reader.GetString("modelo_notebook"),
                            firewall_ativo = reader.GetInt("firewall_ativo") == 1 ? true : false,
                            sistema_operacional_atualizado = reader.GetInt("sistema_operacional_atualizado") == 1 ? true : false,
                            update_ativo = reader.GetInt("update_ativo") == 1 ? true : false,
                            mobile_storage_interno_utilizado = reader.GetString("mobile_storage_interno_utilizado"),
                            mobile_storage_interno_disponivel = reader.GetString("mobile_storage_interno_disponivel"),
                            mascara = reader.GetString("mascara"),
                            tipo_agent_id = (TipoAgent)reader.GetInt("tipo_agent_id"),
                            is_notebook = reader.GetInt("is_notebook") == 1 ? true : false,
                            total_maximo_slots = reader.GetInt("total_maximo_slots"),

                        };
                        // total_processadores is a TEXT column, so it is parsed here. The text "8"
                        // becomes 8, while text that is not a valid integer, such as "" or "8
                        // cores", leaves total at 0 because TryParse sets its out value to 0 when
                        // it fails.
                        int total = 0;
                        int.TryParse(reader.GetString("total_processadores"), out total);
                        informacoes.total_processadores = total;
                        lista.Add(informacoes);
                    }
                    reader.Close();
                }
                return lista;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Builds one column/value pair per saved field; the columns id, cpu_usage, ram_usage,
        /// temperatura_cpu, gps_latitude and gps_longitude are not part of this save.
        /// </summary>
        public bool AtualizarOuAdicionar(Inventario informacoes)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> data = new List<KeyValuePair<string, object>>();
                data.Add(new KeyValuePair<string, object>("hostname", informacoes.hostname));
                data.Add(new KeyValuePair<string, object>("ip_interno", informacoes.ip_interno));
                data.Add(new KeyValuePair<string, object>("ip_externo", informacoes.ip_externo));
                data.Add(new KeyValuePair<string, object>("dominio", informacoes.dominio));
                data.Add(new KeyValuePair<string, object>("sistema_operacional", informacoes.sistema_operacional));
                data.Add(new KeyValuePair<string, object>("sistema_operacional_licenca", informacoes.sistema_operacional_licenca));
                data.Add(new KeyValuePair<string, object>("sistema_operacional_servicepack", informacoes.sistema_operacional_servicepack));
                data.Add(new KeyValuePair<string, object>("ram_total", informacoes.ram_total));
                data.Add(new KeyValuePair<string, object>("placa_mae", informacoes.placa_mae));
                data.Add(new KeyValuePair<string, object>("placa_mae_serial", informacoes.placa_mae_serial));
                data.Add(new KeyValuePair<string, object>("processador", informacoes.processador));
                data.Add(new KeyValuePair<string, object>("macaddres", informacoes.macaddres));
                data.Add(new KeyValuePair<string, object>("versao_client", informacoes.versao_client));
                data.Add(new KeyValuePair<string, object>("teamviewer_id", informacoes.teamviewer_id));
                data.Add(new KeyValuePair<string, object>("mobile_storage_interno_total", informacoes.mobile_storage_interno_total));
                data.Add(new KeyValuePair<string, object>("usuario_logado", informacoes.usuario_logado));
                // The property is written as an integer into a TEXT column, and Listar reads it
                // back through int.TryParse.
                data.Add(new KeyValuePair<string, object>("total_processadores", informacoes.total_processadores));
                data.Add(new KeyValuePair<string, object>("arquitetura_sistema_operacional", informacoes.arquitetura_sistema_operacional));
                // These flag-to-integer conversions mirror the == 1 checks in Listar: true is
                // stored as 1 and false as 0, so a saved flag reads back unchanged.
                int antivirus = 0;
                if (informacoes.possui_antivirus) antivirus = 1;
                data.Add(new KeyValuePair<string, object>("possui_antivirus", antivirus));
                data.Add(new KeyValuePair<string, object>("numero_serial", informacoes.numero_serial));
                data.Add(new KeyValuePair<string, object>("sistema_operacional_versao_build", informacoes.sistema_operacional_versao_build));
                data.Add(new KeyValuePair<string, object>("sistema_operacional_disco", informacoes.sistema_operacional_disco));
                data.Add(new KeyValuePair<string, object>("placa_mae_product", informacoes.placa_mae_product));
                data.Add(new KeyValuePair<string, object>("placa_mae_modelo", informacoes.placa_mae_modelo));
                data.Add(new KeyValuePair<string, object>("modelo_notebook", informacoes.modelo_notebook));
                int firewall = 0;
                if (informacoes.firewall_ativo) firewall = 1;
                data.Add(new KeyValuePair<string, object>("firewall_ativo", firewall));
                int os_atualizado = 0;
                if (informacoes.sistema_operacional_atualizado) os_atualizado = 1;
                data.Add(new KeyValuePair<string, object>("sistema_operacional_atualizado", os_atualizado));
                int update = 0;
                if (informacoes.update_ativo) update = 1;
                data.Add(new KeyValuePair<string, object>("update_ativo", update));
                data.Add(new KeyValuePair<string, object>("mobile_storage_interno_utilizado", informacoes.mobile_storage_interno_utilizado));
                data.Add(new KeyValuePair<string, object>("mobile_storage_interno_disponivel", informacoes.mobile_storage_interno_disponivel));
                data.Add(new KeyValuePair<string, object>("mascara", informacoes.mascara));
                // The enum is stored as its underlying int, the inverse of the cast in Listar.
                data.Add(new KeyValuePair<string, object>("tipo_agent_id", (int)informacoes.tipo_agent_id));
                data.Add(new KeyValuePair<string, object>("is_notebook", (informacoes.is_notebook ? 1 : 0)));
                data.Add(new KeyValuePair<string, object>("total_maximo_slots", informacoes.total_maximo_slots));


                // 1=1 is true for every row, so every existing row is overwritten with this
                // snapshot. The insert below runs only when the update reports no changed rows,
                // for example on an empty table.
                var result = Atualizar("informacoes_dispositivo", data, "1=1");
                if (result > 0) return true;
                result = Adicionar("informacoes_dispositivo", data, false);
                if (result > 0) return true;

                // False means neither the update nor the insert reported a written row.
                return false;
            }
            finally
            {
                DestravarMutex();
            }

        }
    }
}
