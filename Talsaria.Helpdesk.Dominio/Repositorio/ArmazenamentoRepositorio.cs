/*
 * Keeps the unidade_armazenamento table of storage units. Constructing the repository adds any of
 * four later columns that are missing, Listar reads every row into UnidadeArmazenamento objects,
 * Adicionar inserts one and Excluir removes rows by sid. Each method does its database work
 * between TravarMutex and DestravarMutex from BaseRepositorio, and the unlock sits in a finally
 * block so an exception still unlocks. Many column names differ from the property names, for
 * example numero_serial maps to serial_number and descricao to Description, so a new column has to
 * be added to Listar and Adicionar together.
 */
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    public class ArmazenamentoRepositorio : BaseRepositorio
    {
        /// <summary>
        /// Runs the column check on every construction, so the table has is_ok, tipo_disco, rotulo
        /// and sistema_disco_id before Listar selects them.
        /// </summary>
        public ArmazenamentoRepositorio()
        {
            AlteraTabelaSeNecessario();
        }

        /// <summary>
        /// Each ALTER runs only when ExisteColuna reports the column absent, so repeated
        /// construction against an already updated table issues no statement. All four checks
        /// happen under one lock.
        /// </summary>
        void AlteraTabelaSeNecessario()
        {
            try
            {
                TravarMutex();

                if (!ExisteColuna("unidade_armazenamento", "is_ok"))
                {
                    // The statement has no placeholders, so an empty parameter list is passed.
                    Executar("ALTER TABLE unidade_armazenamento ADD COLUMN is_ok INTEGER", new List<KeyValuePair<string, object>>());
                }
                if (!ExisteColuna("unidade_armazenamento", "tipo_disco"))
                {
                    Executar("ALTER TABLE unidade_armazenamento ADD COLUMN tipo_disco INTEGER", new List<KeyValuePair<string, object>>());
                }
                if (!ExisteColuna("unidade_armazenamento", "rotulo"))
                {
                    Executar("ALTER TABLE unidade_armazenamento ADD COLUMN rotulo TEXT", new List<KeyValuePair<string, object>>());
                }
                if (!ExisteColuna("unidade_armazenamento", "sistema_disco_id"))
                {
                    Executar("ALTER TABLE unidade_armazenamento ADD COLUMN sistema_disco_id INTEGER", new List<KeyValuePair<string, object>>());
                }
            }
            finally
            {
                DestravarMutex();
            }
        }

        public List<UnidadeArmazenamento> Listar()
        {
            try
            {
                TravarMutex();

                var lista = new List<UnidadeArmazenamento>();
                using (var dr = Consulta(@"SELECT
                sid,
                data_instalacao,
                tipo_interface,
                fabricante,
                tipo_media,
                modelo,
                nome,
                particoes,
                numero_serial,
                descricao,
                nome_exibicao,
                versao_firmware,
                tamanho,
                status,
                nome_sistema,
                total_cilindros,
                total_setores,
                total_trilhas,
                trilhas_por_cilindros,
                is_ok,
                tipo_disco,
                rotulo,
                sistema_disco_id
            FROM
	            unidade_armazenamento", new List<KeyValuePair<string, object>>()))
                {
                    // An empty table returns the empty list at once; leaving here still disposes
                    // the reader through using and unlocks through finally.
                    if (!dr.HasRows)
                        return lista;

                    while (dr.Read())
                    {
                        // A stored 1 in is_ok becomes true and any other value becomes false. The
                        // enum casts accept any integer, so a stored number with no matching
                        // DiskType or SystemDisk member still yields a value.
                        var item = new UnidadeArmazenamento
                        {
                            sid = dr.GetString("sid"),

                            tipo_interface = dr.GetString("tipo_interface"),
                            fabricante = dr.GetString("fabricante"),
                            tipo_media = dr.GetString("tipo_media"),
                            modelo = dr.GetString("modelo"),
                            nome = dr.GetString("nome"),
                            particoes = dr.GetInt("particoes"),
                            serial_number = dr.GetString("numero_serial"),
                            Description = dr.GetString("descricao"),
                            Caption = dr.GetString("nome_exibicao"),
                            FirmwareRevision = dr.GetString("versao_firmware"),
                            Size = dr.GetString("tamanho"),
                            Status = dr.GetString("status"),
                            SystemName = dr.GetString("nome_sistema"),
                            TotalCylinders = dr.GetString("total_cilindros"),
                            TotalSectors = dr.GetString("total_setores"),
                            TotalTracks = dr.GetString("total_trilhas"),
                            TracksPerCylinder = dr.GetString("trilhas_por_cilindros"),
                            is_ok = dr.GetInt("is_ok") == 1 ? true : false,
                            tipo_disco = (Model.Enums.DiskType)dr.GetInt("tipo_disco"),
                            rotulo = dr.GetString("rotulo"),
                            sistema_disco_id = (Model.Enums.SystemDisk)dr.GetInt("sistema_disco_id")
                        };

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
        /// Sends one name/value pair per column, keyed by column name, to the base Adicionar, and
        /// reports success only when that call returns an id above zero.
        /// </summary>
        public bool Adicionar(UnidadeArmazenamento disco)
        {
            try
            {
                TravarMutex();

                var parametros = new List<KeyValuePair<string, object>>();
                parametros.Add(new KeyValuePair<string, object>("sid", disco.sid));

                parametros.Add(new KeyValuePair<string, object>("tipo_interface", disco.tipo_interface));
                parametros.Add(new KeyValuePair<string, object>("fabricante", disco.fabricante));
                parametros.Add(new KeyValuePair<string, object>("tipo_media", disco.tipo_media));
                parametros.Add(new KeyValuePair<string, object>("modelo", disco.modelo));
                parametros.Add(new KeyValuePair<string, object>("nome", disco.nome));
                // The partition count is written as its decimal text; Listar reads it back through
                // GetInt.
                parametros.Add(new KeyValuePair<string, object>("particoes", disco.particoes.ToString()));
                parametros.Add(new KeyValuePair<string, object>("numero_serial", disco.serial_number));

                parametros.Add(new KeyValuePair<string, object>("descricao", disco.Description));
                parametros.Add(new KeyValuePair<string, object>("nome_exibicao", disco.Caption));
                parametros.Add(new KeyValuePair<string, object>("versao_firmware", disco.FirmwareRevision));
                parametros.Add(new KeyValuePair<string, object>("tamanho", disco.Size));
                parametros.Add(new KeyValuePair<string, object>("status", disco.Status));
                parametros.Add(new KeyValuePair<string, object>("nome_sistema", disco.SystemName));
                parametros.Add(new KeyValuePair<string, object>("total_cilindros", disco.TotalCylinders));
                parametros.Add(new KeyValuePair<string, object>("total_setores", disco.TotalSectors));
                parametros.Add(new KeyValuePair<string, object>("total_trilhas", disco.TotalTracks));
                parametros.Add(new KeyValuePair<string, object>("trilhas_por_cilindros", disco.TracksPerCylinder));

                // The disk type goes in as its integer so that Listar can cast the stored number
                // back to DiskType.
                parametros.Add(new KeyValuePair<string, object>("tipo_disco", (int)disco.tipo_disco));
                parametros.Add(new KeyValuePair<string, object>("rotulo", disco.rotulo));
                parametros.Add(new KeyValuePair<string, object>("sistema_disco_id", disco.sistema_disco_id));

                // The bool is stored as 1 or 0, matching the == 1 test in Listar.
                int is_ok = 0;
                if (disco.is_ok)
                    is_ok = 1;
                parametros.Add(new KeyValuePair<string, object>("is_ok", is_ok));

                var id = Adicionar("unidade_armazenamento", parametros, false);
                return id > 0;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Deletes every row whose sid equals the given unit's sid. Returns true only when Executar
        /// returns a value above zero, so a sid with no row gives false.
        /// </summary>
        public bool Excluir(UnidadeArmazenamento disco)
        {
            try
            {
                TravarMutex();

                var parametros = new List<KeyValuePair<string, object>>();
                parametros.Add(new KeyValuePair<string, object>("sid", disco.sid));

                var id = Executar("DELETE FROM unidade_armazenamento WHERE sid=@sid", parametros);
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
