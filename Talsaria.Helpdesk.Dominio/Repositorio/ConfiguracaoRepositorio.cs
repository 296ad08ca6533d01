/*
 * Keeps a local settings table named configuracao and reads and writes its values. Building a
 * ConfiguracaoRepositorio first adds any missing columns, so Obter and the setters below can rely
 * on them existing. Obter reads the first row into a ConfiguracaoModel. Most setters try an update
 * on the table and insert a new row only when the update reports nothing. Every public method
 * takes the mutex from BaseRepositorio with TravarMutex and releases it in a finally block, so
 * calls on the table run one at a time even when a query throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.Common;
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Infraestrutura.Log;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    /// <summary>
    /// Each instance runs the column checks in its constructor, so the schema upgrade repeats on
    /// every instance but changes nothing once the columns are there.
    /// </summary>
    public class ConfiguracaoRepositorio : BaseRepositorio
    {
        public ConfiguracaoRepositorio()
        {
            AlteraTabelaSeNecessario();
        }

        /// <summary>
        /// Upgrades an older configuracao table in place, one column at a time, and never drops or
        /// renames anything. Obter selects most of these columns by name, so a new column read
        /// there needs a matching ExisteColuna/ALTER pair here.
        /// </summary>
        private void AlteraTabelaSeNecessario()
        {
            try
            {
                // The lock is held for the whole check-then-alter sequence, so two instances built
                // at once cannot both see a column as missing and both try to add it.
                TravarMutex();
                // Each step adds the column only when ExisteColuna reports it absent, which makes
                // the method safe to repeat. The empty parameter list is passed because these
                // statements have no parameters.
                if (!this.ExisteColuna("configuracao", "idioma"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN idioma INTEGER", new List<KeyValuePair<string, object>>());
                if (!this.ExisteColuna("configuracao", "id_dispositivo"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN id_dispositivo INTEGER", new List<KeyValuePair<string, object>>());
                if (!this.ExisteColuna("configuracao", "proxy_porta"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN proxy_porta TEXT", new List<KeyValuePair<string, object>>());
                if (!this.ExisteColuna("configuracao", "proxy_endereco"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN proxy_endereco TEXT", new List<KeyValuePair<string, object>>());
                if (!this.ExisteColuna("configuracao", "proxy_usuario"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN proxy_usuario TEXT", new List<KeyValuePair<string, object>>());
                if (!this.ExisteColuna("configuracao", "proxy_senha"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN proxy_senha TEXT", new List<KeyValuePair<string, object>>());
                if (!this.ExisteColuna("configuracao", "ultima_verificacao_eventos"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN ultima_verificacao_eventos TEXT", new List<KeyValuePair<string, object>>());

                if (!this.ExisteColuna("configuracao", "browser"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN browser TEXT", new List<KeyValuePair<string, object>>());

                if (!this.ExisteColuna("configuracao", "identificador"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN identificador TEXT", new List<KeyValuePair<string, object>>());

                // These two columns hold TipoBloqueioMidiaRemovivel values stored as integers; see
                // AdicionarOuRemoverBloqueioMidiaRemovivel and the casts in Obter.
                if (!this.ExisteColuna("configuracao", "estado_bloqueio_usb_antes_instalacao"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN estado_bloqueio_usb_antes_instalacao INTEGER", new List<KeyValuePair<string, object>>());
                if (!this.ExisteColuna("configuracao", "estado_bloqueio_drive_antes_instalacao"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN estado_bloqueio_drive_antes_instalacao INTEGER", new List<KeyValuePair<string, object>>());

                if (!this.ExisteColuna("configuracao", "vnc_instalado"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN vnc_instalado INTEGER", new List<KeyValuePair<string, object>>());

                if(!this.ExisteColuna("configuracao", "getscreen_instalado"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN getscreen_instalado INTEGER", new List<KeyValuePair<string, object>>());

                if (!this.ExisteColuna("configuracao", "desinstalado"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN desinstalado INTEGER", new List<KeyValuePair<string, object>>());

                if(!this.ExisteColuna("configuracao", "atualizando"))
                    this.Executar("ALTER TABLE configuracao ADD COLUMN atualizando INTEGER", new List<KeyValuePair<string, object>>());
            }
            finally
            {
                // Releasing in finally keeps the mutex from staying held if an ALTER throws.
                DestravarMutex();
            }
        }
        
        /// <summary>
        /// Returns null when the table has no rows; otherwise builds a model from the first row
        /// only. Any further rows are ignored.
        /// </summary>
        public ConfiguracaoModel Obter()
        {
            try
            {
                TravarMutex();
                ConfiguracaoModel conf = new ConfiguracaoModel();
                using (var reader = Consulta("SELECT " +
                    "nome_cliente, " +
                    "nome_contato, " +
                    "email, " +
                    "telefone, " +
                    "id_empresa, " +
                    " id_cliente, " +
                    "id_dispositivo, " +
                    "proxy_porta, " +
                    "proxy_endereco, " +
                    "proxy_usuario, " +
                    "proxy_senha, " +
                    " url_logo, " +
                    "token, " +
                    "idioma, " +
                    "ultima_verificacao_eventos, " +
                    "browser, "+
                    "identificador, "+
                    "estado_bloqueio_usb_antes_instalacao, "+
                    "estado_bloqueio_drive_antes_instalacao, " +
                    "vnc_instalado, " +
                    "getscreen_instalado, " +
                    "desinstalado " +
                    "FROM configuracao", new List<KeyValuePair<string, object>>()))
                {
                    // An empty table means no settings were saved yet, so callers get null rather
                    // than a model with default values.
                    if (!reader.HasRows)
                        return null;

                    // Only one Read is done, so just the first row is mapped.
                    reader.Read();
                    conf.NomeCliente = reader.GetString("nome_cliente");
                    conf.NomeContato = reader.GetString("nome_contato");
                    conf.Email = reader.GetString("email");
                    conf.Telefone = reader.GetString("telefone");
                    conf.IdEmpresa = reader.GetInt("id_empresa");
                    conf.IdCliente = reader.GetInt("id_cliente");
                    conf.UrlLogoCliente = reader.GetString("url_logo");
                    conf.Token = reader.GetString("token");
                    conf.Idioma = reader.GetInt("idioma");
                    conf.IdDispositivo = reader.GetInt("id_dispositivo");
                    conf.ProxyPorta = reader.GetString("proxy_porta");
                    conf.ProxyEndereco = reader.GetString("proxy_endereco");
                    conf.ProxyUsuario = reader.GetString("proxy_usuario");
                    conf.ProxySenha = reader.GetString("proxy_senha");
                    // The timestamp is stored as text, so a helper parses it. A bad value becomes
                    // null instead of making the whole read fail.
                    conf.UltimaVerificacaoEventos = ObterUltimaVerificacaoEventos(reader);
                    conf.Browser = reader.GetString("browser");
                    conf.Identificador = reader.GetString("identificador");
                    // The stored integer is cast straight back to the enum, the reverse of the
                    // (int) cast used when saving. A value outside the enum still casts without
                    // error.
                    conf.EstadoBloqueioUSBAntesInstalacao = (Model.Enums.TipoBloqueioMidiaRemovivel)reader.GetInt("estado_bloqueio_usb_antes_instalacao");
                    conf.EstadoBloqueioDriveAntesInstalacao = (Model.Enums.TipoBloqueioMidiaRemovivel)reader.GetInt("estado_bloqueio_drive_antes_instalacao");
                    // Flags are saved as 1 or 0. Only 1 maps to true, so any other stored integer
                    // reads as false.
                    conf.VNCInstaladoAntesInstalacao = reader.GetInt("vnc_instalado") == 1;
                    conf.GetScreenInstaladoAntesInstalacao = reader.GetInt("getscreen_instalado") == 1;
                    conf.Desinstalado = reader.GetInt("desinstalado") == 1;
                    return conf;
                }
            }
            finally
            {
                DestravarMutex();
            }
        }
        
        /// <summary>
        /// Saves contact name, email and phone together as one upsert: update first, insert only
        /// when the update result is not positive. It returns true on both paths.
        /// </summary>
        public bool AdicionarOuAtualizarChamado(string nomeContato, string email, string telefone)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                query.Add(new KeyValuePair<string, object>("nome_contato", nomeContato));
                query.Add(new KeyValuePair<string, object>("email", email));
                query.Add(new KeyValuePair<string, object>("telefone", telefone));

                // Atualizar is called with no filter argument. A positive result is taken to mean
                // the settings row already existed and was changed.
                var idConf = Atualizar("configuracao", query);
                if (idConf > 0)
                    return true;

                // An update result of zero or less means there is no row yet, so the same values
                // are inserted as a new row. The insert's result is not checked.
                Adicionar("configuracao", query);
                return true;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Same update-then-insert pattern for url_logo, which Obter maps to UrlLogoCliente.
        /// </summary>
        public bool AdicionarOuAtualizarUrlLogo(string url)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                query.Add(new KeyValuePair<string, object>("url_logo", url));

                //se conseguir atualizar, returna que está tudo certo.
                var idConf = Atualizar("configuracao", query);
                if (idConf > 0)
                    return true;

                //se não conseguir atualizar, é pq o registro não existe. Então cria um novo.
                Adicionar("configuracao", query);
                return true;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Same upsert pattern for nome_cliente.
        /// </summary>
        public bool AdicionarOuAtualizarNomeCliente(string nome)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                query.Add(new KeyValuePair<string, object>("nome_cliente", nome));

                //se conseguir atualizar, returna que está tudo certo.
                var idConf = Atualizar("configuracao", query);
                if (idConf > 0)
                    return true;

                //se não conseguir atualizar, é pq o registro não existe. Então cria um novo.
                Adicionar("configuracao", query);
                return true;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Same upsert pattern for token. The value is passed as a parameter exactly as given.
        /// </summary>
        public bool AdicionarOuAtualizarToken(string  token)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                query.Add(new KeyValuePair<string, object>("token", token));

                //se conseguir atualizar, returna que está tudo certo.
                var idConf = Atualizar("configuracao", query);
                if (idConf > 0)
                    return true;

                //se não conseguir atualizar, é pq o registro não existe. Então cria um novo.
                Adicionar("configuracao", query);
                return true;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Same upsert pattern for the integer id_dispositivo, which Obter reads back with GetInt.
        /// </summary>
        public bool AdicionarOuAtualizarIdDispositivo(int idDispositivo)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                query.Add(new KeyValuePair<string, object>("id_dispositivo", idDispositivo));

                //se conseguir atualizar, returna que está tudo certo.
                var idConf = Atualizar("configuracao", query);
                if (idConf > 0)
                    return true;

                //se não conseguir atualizar, é pq o registro não existe. Então cria um novo.
                Adicionar("configuracao", query);
                return true;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Same upsert pattern for the integer idioma.
        /// </summary>
        public bool AdicionarOuAtualizarIdioma(int idioma)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                query.Add(new KeyValuePair<string, object>("idioma", idioma));

                //se conseguir atualizar, returna que está tudo certo.
                var idConf = Atualizar("configuracao", query);
                if (idConf > 0)
                    return true;

                //se não conseguir atualizar, é pq o registro não existe. Então cria um novo.
                Adicionar("configuracao", query);
                return true;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Writes all four proxy columns in one statement, so they always change together. Each
        /// argument is stored as given, and the port stays text.
        /// </summary>
        public bool AdicionarOuAtualizarProxy(string endereco, string porta, string usuario, string senha)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                query.Add(new KeyValuePair<string, object>("proxy_porta", porta));
                query.Add(new KeyValuePair<string, object>("proxy_endereco", endereco));
                query.Add(new KeyValuePair<string, object>("proxy_usuario", usuario));
                query.Add(new KeyValuePair<string, object>("proxy_senha", senha));


                //se conseguir atualizar, returna que está tudo certo.
                var idConf = Atualizar("configuracao", query);
                if (idConf > 0)
                    return true;

                //se não conseguir atualizar, é pq o registro não existe. Então cria um novo.
                Adicionar("configuracao", query);
                return true;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Stores the timestamp as the caller's string. ObterUltimaVerificacaoEventos later parses
        /// it with Convert.ToDateTime, so the format must parse under the current culture, or the
        /// value reads back as null.
        /// </summary>
        public bool AdicionarOuAtualizarUltimaVerificacaoEventos(string data)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                query.Add(new KeyValuePair<string, object>("ultima_verificacao_eventos", data));


                //se conseguir atualizar, returna que está tudo certo.
                var idConf = Atualizar("configuracao", query);
                if (idConf > 0)
                    return true;

                //se não conseguir atualizar, é pq o registro não existe. Então cria um novo.
                Adicionar("configuracao", query);
                return true;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Static logger shared by all instances. It is used only to record timestamp parse
        /// failures.
        /// </summary>
        private static readonly ILoggerWrapper _log = LoggerFactory.LogFunc();
        /// <summary>
        /// Called from inside Obter with that method's reader. It maps a null, empty or unparseable
        /// ultima_verificacao_eventos value to null.
        /// </summary>
        private DateTime? ObterUltimaVerificacaoEventos(DbDataReader reader)
        {
            try
            {
                TravarMutex();
                DateTime? dt = null;
                try
                {
                    var time = reader.GetString("ultima_verificacao_eventos");
                    // Null or empty text skips parsing, so a row that was never stamped yields
                    // null without logging.
                    if (!string.IsNullOrEmpty(time))
                    {
                        // Convert.ToDateTime uses the current thread culture, so the same stored
                        // text can parse differently, or fail, on machines with different regional
                        // settings.
                        dt = Convert.ToDateTime(time);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed, and dt stays null, so one bad value
                    // does not stop the rest of the settings from loading.
                    _log.Error(ex, true);

                }
                return dt;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Same upsert pattern for the browser column.
        /// </summary>
        public bool AdicionarOuAtualizarBrowser(string data)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                query.Add(new KeyValuePair<string, object>("browser", data));


                //se conseguir atualizar, returna que está tudo certo.
                var idConf = Atualizar("configuracao", query);
                if (idConf > 0)
                    return true;

                //se não conseguir atualizar, é pq o registro não existe. Então cria um novo.
                Adicionar("configuracao", query);
                return true;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Same upsert pattern for the identificador column.
        /// </summary>
        public bool AdicionarOuAtualizarIdentificador(string data)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                query.Add(new KeyValuePair<string, object>("identificador", data));


                //se conseguir atualizar, returna que está tudo certo.
                var idConf = Atualizar("configuracao", query);
                if (idConf > 0)
                    return true;

                //se não conseguir atualizar, é pq o registro não existe. Então cria um novo.
                Adicionar("configuracao", query);
                return true;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Shared upsert for the two removable-media columns. The column name is put into the
        /// statement as given, and only the two public wrappers below supply it, each with a fixed
        /// name.
        /// </summary>
        private bool AdicionarOuRemoverBloqueioMidiaRemovivel(String coluna, Model.Enums.TipoBloqueioMidiaRemovivel valor)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                // The enum is stored as its integer value, which Obter casts back to
                // TipoBloqueioMidiaRemovivel.
                query.Add(new KeyValuePair<string, object>(coluna, (int)valor));


                //se conseguir atualizar, returna que está tudo certo.
                var idConf = Atualizar("configuracao", query);
                if (idConf > 0)
                    return true;

                //se não conseguir atualizar, é pq o registro não existe. Então cria um novo.
                Adicionar("configuracao", query);
                return true;
            }
            finally
            {
                DestravarMutex();
            }

        }

        /// <summary>
        /// Saves the USB blocking state in estado_bloqueio_usb_antes_instalacao.
        /// </summary>
        public bool AdicionarOuAtualizarBloqueioUSB(Model.Enums.TipoBloqueioMidiaRemovivel valor)
        {
            return AdicionarOuRemoverBloqueioMidiaRemovivel("estado_bloqueio_usb_antes_instalacao", valor);
        }

        /// <summary>
        /// Saves the drive blocking state in estado_bloqueio_drive_antes_instalacao.
        /// </summary>
        public bool AdicionarOuAtualizarBloqueioDrive(Model.Enums.TipoBloqueioMidiaRemovivel valor)
        {
            return AdicionarOuRemoverBloqueioMidiaRemovivel("estado_bloqueio_drive_antes_instalacao", valor);
        }

        /// <summary>
        /// Shared upsert for the remote-access flags. The bool is stored as 1 or 0, matching the ==
        /// 1 checks in Obter.
        /// </summary>
        private bool AdicionarOuAtualizarStatusAcessoRemotoAntesInstalacao(string nome_coluna, bool instalado)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                query.Add(new KeyValuePair<string, object>(nome_coluna, instalado ? 1 : 0));

                var idConf = Atualizar("configuracao", query);
                // The insert runs only when the update result is exactly 0. The insert's result
                // then replaces idConf.
                if (idConf == 0)
                {
                    idConf = Adicionar("configuracao", query);
                }
                
                // Unlike the other upserts, the result comes from whichever statement ran last:
                // true when the update or the fallback insert returns a positive value, otherwise
                // false.
                return idConf > 0;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Sets the getscreen_instalado column.
        /// </summary>
        public bool AdicionarOuAtualizarStatusGetScreenAntesInstalacao(bool getscreenInstalado)
        {
            return AdicionarOuAtualizarStatusAcessoRemotoAntesInstalacao("getscreen_instalado", getscreenInstalado);
        }

        /// <summary>
        /// Saves in vnc_instalado whether VNC was present, as 1 or 0.
        /// </summary>
        public bool AdicionarOuAtualizarStatusVNCAntesInstalacao(bool vncInstalado)
        {
            return AdicionarOuAtualizarStatusAcessoRemotoAntesInstalacao("vnc_instalado", vncInstalado);
        }



        /// <summary>
        /// Only updates and never inserts. With no configuracao row the flag is not saved and the
        /// method returns false.
        /// </summary>
        public bool DefinirSoftwareDesinstalado(bool desinstalado)
        {
            try
            {
                TravarMutex();


                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                query.Add(new KeyValuePair<string, object>("desinstalado", desinstalado ? 1 : 0));

                var idConf = Atualizar("configuracao", query);
                // True only when Atualizar returns a positive value.
                return idConf > 0;
            }
            finally
            {
                DestravarMutex();
            }

        }

        /// <summary>
        /// Same update-only behaviour as DefinirSoftwareDesinstalado, for the atualizando column.
        /// True is stored as 1, false as 0.
        /// </summary>
        public bool DefinirSoftwareAtualizando(bool atualizando)
        {
            try
            {
                TravarMutex();

                List<KeyValuePair<string, object>> query = new List<KeyValuePair<string, object>>();
                query.Add(new KeyValuePair<string, object>("atualizando", atualizando ? 1 : 0));

                var idConf = Atualizar("configuracao", query);
                return idConf > 0;
            }
            finally
            {
                DestravarMutex();
            }
        }

    }

}
