/*
 * Stores remote-session records in a SQLite table named acesso_remoto and converts its rows to and
 * from SessaoRemota objects. Construction first creates the table if sqlite_master does not list
 * it, then adds any columns still missing, so later queries can rely on the full column set. Each
 * public method takes the base class mutex inside a try block and releases it in finally, so early
 * returns and exceptions still unlock it. The UltraVNC ini parameters are kept as JSON text in
 * parametros_inifile: they are serialized on write and deserialized on read.
 */
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Model.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    public class SessaoRemotaRepositorio : BaseRepositorio
    {
        /// <summary>
        /// Table creation has to run before the column migration, because the ALTER TABLE
        /// statements fail on a table that does not exist.
        /// </summary>
        public SessaoRemotaRepositorio()
        {
            CriaTabelaSeNecessario();
            AlteraTabelaSeNecessario();
        }

        private void CriaTabelaSeNecessario()
        {
            try
            {
                TravarMutex();
                // The scalar holds the table name when the table exists; on an empty database it
                // does not match, so the check below falls through and the table is created.
                string tablequery = ExecutarScalar("SELECT name FROM sqlite_master WHERE name='acesso_remoto'");

                if (tablequery != null && tablequery == "acesso_remoto")
                    return;

                // The new table has only ten columns. The six later ones, from endereco_repeater
                // to nome_computador, are added by AlteraTabelaSeNecessario, which the constructor
                // calls right after this.
                Executar("CREATE TABLE `acesso_remoto` ( `id` INTEGER, `tempo` TEXT, `token` TEXT, `usuario` TEXT, `status` INTEGER, `clientVnc` TEXT, `foto` TEXT,  `empresa` TEXT, `data` TEXT, `tipo` INTEGER);", new List<KeyValuePair<string, object>>());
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

                // Each column is checked and added on its own, so a database in any earlier layout
                // ends up with the same set. On a freshly created table, tempo, data and tipo
                // already exist and are skipped, while the other six are added.
                if (!ExisteColuna("acesso_remoto", "tempo"))
                    Executar("ALTER TABLE acesso_remoto ADD COLUMN tempo TEXT", new List<KeyValuePair<string, object>>());

                if (!ExisteColuna("acesso_remoto", "data"))
                    Executar("ALTER TABLE acesso_remoto ADD COLUMN data TEXT", new List<KeyValuePair<string, object>>());

                if (!ExisteColuna("acesso_remoto", "endereco_repeater"))
                    Executar("ALTER TABLE acesso_remoto ADD COLUMN endereco_repeater TEXT", new List<KeyValuePair<string, object>>());

                if (!ExisteColuna("acesso_remoto", "porta_repeater"))
                    Executar("ALTER TABLE acesso_remoto ADD COLUMN porta_repeater TEXT", new List<KeyValuePair<string, object>>());

                if (!ExisteColuna("acesso_remoto", "acessa_apos_expiracao_tempo"))
                    Executar("ALTER TABLE acesso_remoto ADD COLUMN acessa_apos_expiracao_tempo INTEGER", new List<KeyValuePair<string, object>>());

                if (!ExisteColuna("acesso_remoto", "parametros_inifile"))
                    Executar("ALTER TABLE acesso_remoto ADD COLUMN parametros_inifile TEXT", new List<KeyValuePair<string, object>>());


                if (!ExisteColuna("acesso_remoto", "tipo"))
                    Executar("ALTER TABLE acesso_remoto ADD COLUMN tipo INTEGER", new List<KeyValuePair<string, object>>());

                if (!ExisteColuna("acesso_remoto", "nome_usuario"))
                    Executar("ALTER TABLE acesso_remoto ADD COLUMN nome_usuario TEXT", new List<KeyValuePair<string, object>>());

                if (!ExisteColuna("acesso_remoto", "nome_computador"))
                    Executar("ALTER TABLE acesso_remoto ADD COLUMN nome_computador TEXT", new List<KeyValuePair<string, object>>());
            }
            finally
            {
                DestravarMutex();
            }
        }

        public SessaoRemota ObterUltima()
        {
            try
            {
                TravarMutex();

                // Stays null when the table has no rows, and callers get that null back.
                SessaoRemota sessao = null;
                // Sorting by id in descending order and reading one row returns the record with
                // the highest id, which is not necessarily the newest by the data column. Status
                // is not selected, so the returned object keeps whatever Status SessaoRemota has
                // by default.
                using (DbDataReader reader = Consulta(@"select id, 
                                          tempo,
                                          token, 
                                          usuario, 
                                          clientVnc, 
                                          foto, 
                                          empresa, 
                                          data, 
                                          endereco_repeater, 
                                          porta_repeater, 
                                          acessa_apos_expiracao_tempo,
                                          parametros_inifile,
                                          tipo,
                                          nome_usuario,
                                          nome_computador
                                          from acesso_remoto 
                                          order by id desc;", new List<KeyValuePair<string, object>>()))
                {
                    if (!reader.HasRows)
                        return sessao;

                    reader.Read();

                    DateTime data;
                    // TryParse leaves data at DateTime.MinValue when the stored text is not a
                    // valid date, so a bad date does not stop this read, unlike Convert.ToDateTime
                    // in the list methods.
                    DateTime.TryParse(reader.GetString("data"), out data);

                    // Any value other than 1 in acessa_apos_expiracao_tempo reads as false, which
                    // matches the 1 or 0 that Adicionar writes. The tipo integer is cast straight
                    // to TipoSessaoRemota, so a number with no matching member still produces an
                    // enum value.
                    sessao = new SessaoRemota()
                    {
                        Tempo = reader.GetString("tempo"),
                        Token = reader.GetString("token"),
                        Usuario = reader.GetString("usuario"),
                        Id = reader.GetInt("id"),
                        ClientVnc = reader.GetString("clientVnc"),
                        Foto = reader.GetString("foto"),
                        Empresa = reader.GetString("empresa"),
                        Data = data,
                        EnderecoRepeater = reader.GetString("endereco_repeater"),
                        PortaRepeater = reader.GetString("porta_repeater"),
                        AcessaAposExpiracaoTempo = reader.GetInt("acessa_apos_expiracao_tempo") == 1,
                        ParametrosUltraVncIniFile = JsonConvert.DeserializeObject<IList<VncIniFile>>(reader.GetString("parametros_inifile")),
                        Tipo = (TipoSessaoRemota)reader.GetInt("tipo"),
                        NomeUsuario = reader.GetString("nome_usuario"),
                        NomeComputador = reader.GetString("nome_computador")
                    };

                    reader.Close();
                }

                return sessao;
            }
            finally
            {
                DestravarMutex();
            }
        }

        public bool Atualizar(SessaoRemota sessao)
        {
            try
            {
                TravarMutex();

                // Only status, clientVnc and the serialized ini parameters are written; every
                // other column in the row keeps its stored value.
                List<KeyValuePair<string, object>> campos = new List<KeyValuePair<string, object>>();

                campos.Add(new KeyValuePair<string, object>("status", sessao.Status));
                campos.Add(new KeyValuePair<string, object>("clientVnc", sessao.ClientVnc));
                campos.Add(new KeyValuePair<string, object>("parametros_inifile", JsonConvert.SerializeObject(sessao.ParametrosUltraVncIniFile)));

                // This call resolves to the base class's three-argument overload, not back to this
                // method. The row is matched by a condition built from sessao.Id; for Id 7 the
                // condition is id=7.
                int resultado = Atualizar("acesso_remoto", campos, "id=" + sessao.Id.ToString());

                // A count of zero, for example when no row has that id, returns false instead of
                // throwing.
                if (resultado > 0)
                    return true;
                return false;
            }
            finally
            {
                DestravarMutex();
            }
        }



        public bool Adicionar(SessaoRemota sessao)
        {
            try
            {
                TravarMutex();

                List<KeyValuePair<string, object>> campos = new List<KeyValuePair<string, object>>();

                // The id comes from the caller and is not generated here; the CREATE statement
                // declares no key on this column.
                campos.Add(new KeyValuePair<string, object>("id", sessao.Id));
                campos.Add(new KeyValuePair<string, object>("tempo", sessao.Tempo));
                campos.Add(new KeyValuePair<string, object>("token", sessao.Token));
                campos.Add(new KeyValuePair<string, object>("usuario", sessao.Usuario));
                campos.Add(new KeyValuePair<string, object>("status", sessao.Status));
                campos.Add(new KeyValuePair<string, object>("clientVnc", sessao.ClientVnc));
                campos.Add(new KeyValuePair<string, object>("foto", sessao.Foto));
                campos.Add(new KeyValuePair<string, object>("empresa", sessao.Empresa));
                // The data column records the local time of the insert as yyyy-MM-dd HH:mm, so
                // sessao.Data is ignored and seconds are dropped.
                campos.Add(new KeyValuePair<string, object>("data", DateTime.Now.ToString("yyyy-MM-dd HH:mm")));
                campos.Add(new KeyValuePair<string, object>("endereco_repeater", sessao.EnderecoRepeater));
                campos.Add(new KeyValuePair<string, object>("porta_repeater", sessao.PortaRepeater));
                // Stored as 1 or 0 so that ObterUltima can rebuild the flag by comparing with 1.
                campos.Add(new KeyValuePair<string, object>("acessa_apos_expiracao_tempo", sessao.AcessaAposExpiracaoTempo ? 1 : 0));
                // A null list serializes to the JSON literal null, which deserializes back to null
                // when read.
                campos.Add(new KeyValuePair<string, object>("parametros_inifile", JsonConvert.SerializeObject(sessao.ParametrosUltraVncIniFile)));
                campos.Add(new KeyValuePair<string, object>("tipo", sessao.Tipo));
                campos.Add(new KeyValuePair<string, object>("nome_usuario", sessao.NomeUsuario));
                campos.Add(new KeyValuePair<string, object>("nome_computador", sessao.NomeComputador));

                int resultado = Adicionar("acesso_remoto", campos, false);

                // True when the base insert reports at least one affected row.
                if (resultado > 0)
                    return true;
                return false;
            }
            finally
            {
                DestravarMutex();
            }
        }

        public List<SessaoRemota> ListaAbertas()
        {
            try
            {
                TravarMutex();
                // Callers get an empty list, never null, when no row matches.
                List<SessaoRemota> lista = new List<SessaoRemota>();
                // Reads only rows with status 2, highest id first. The foto, empresa and repeater
                // columns are not selected, so those properties stay unset on the results.
                using (DbDataReader reader = Consulta("select id, tempo, token, usuario, clientVnc, data, parametros_inifile, tipo, nome_usuario, nome_computador from acesso_remoto where status = 2 order by id desc", new List<KeyValuePair<string, object>>()))
                {
                    if (!reader.HasRows)
                        return lista;

                    while (reader.Read())
                    {
                        // Convert.ToDateTime throws FormatException on stored text that is not a
                        // date, which ends the whole listing; the finally block still releases the
                        // mutex.
                        SessaoRemota sessao = new SessaoRemota()
                        {
                            Id = reader.GetInt("id"),
                            Tempo = reader.GetString("tempo"),
                            Token = reader.GetString("token"),
                            Usuario = reader.GetString("usuario"),
                            ClientVnc = reader.GetString("clientVnc"),
                            Data = Convert.ToDateTime(reader.GetString("data")),
                            Tipo = (TipoSessaoRemota)reader.GetInt("tipo"),
                            NomeUsuario = reader.GetString("nome_usuario"),
                            NomeComputador = reader.GetString("nome_computador"),
                            ParametrosUltraVncIniFile = JsonConvert.DeserializeObject<IList<VncIniFile>>(reader.GetString("parametros_inifile"))
                        };

                        lista.Add(sessao);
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

        public List<SessaoRemota> ListaSessoeComErro()
        {
            try
            {
                TravarMutex();

                List<SessaoRemota> lista = new List<SessaoRemota>();
                // Builds objects exactly as ListaAbertas does but filters on status 5, so a new
                // column or parsing change has to be made in both methods.
                using (DbDataReader reader = Consulta("select id, tempo, token, usuario, clientVnc, data, parametros_inifile, tipo, nome_usuario, nome_computador from acesso_remoto where status = 5 order by id desc", new List<KeyValuePair<string, object>>()))
                {
                    if (!reader.HasRows)
                        return lista;

                    while (reader.Read())
                    {
                        // DeserializeObject throws on parametros_inifile text that is not valid
                        // JSON for a list of VncIniFile, so a single malformed row stops the
                        // listing.
                        SessaoRemota sessao = new SessaoRemota()
                        {
                            Id = reader.GetInt("id"),
                            Tempo = reader.GetString("tempo"),
                            Token = reader.GetString("token"),
                            Usuario = reader.GetString("usuario"),
                            ClientVnc = reader.GetString("clientVnc"),
                            Data = Convert.ToDateTime(reader.GetString("data")),
                            ParametrosUltraVncIniFile = JsonConvert.DeserializeObject<IList<VncIniFile>>(reader.GetString("parametros_inifile")),
                            Tipo = (TipoSessaoRemota)reader.GetInt("tipo"),
                            NomeUsuario = reader.GetString("nome_usuario"),
                            NomeComputador = reader.GetString("nome_computador")
                        };

                        lista.Add(sessao);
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
    }
}
