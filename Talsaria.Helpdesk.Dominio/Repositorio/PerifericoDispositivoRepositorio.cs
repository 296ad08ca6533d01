/*
 * Stores known peripheral devices in the SQLite table periferico_dispositivo, one row each with a
 * type id, name, manufacturer and model. The constructor creates the table when sqlite_master does
 * not list it. Listar maps rows to PerifericoDispositivo objects, Adicionar inserts one, and
 * Excluir deletes by name, type and model through named parameters. Every operation holds the base
 * class mutex and releases it in a finally block, including on the early return from Listar.
 */
using System.Collections.Generic;
using System.Data.Common;
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    public class PerifericoDispositivoRepositorio : BaseRepositorio {
        public PerifericoDispositivoRepositorio() {
            CriaTabelaSeNecessario();
        }

        private void CriaTabelaSeNecessario()
        {
            try
            {
                TravarMutex();
                // A null result means the table does not exist yet, so the method falls through to
                // CREATE TABLE.
                var existeTabela = ExecutarScalar("SELECT name FROM sqlite_master WHERE name='periferico_dispositivo'");
                if (existeTabela != null && existeTabela == "periferico_dispositivo")
                    return;

                var sql = @"CREATE TABLE periferico_dispositivo ( tipo_id INTEGER, nome TEXT, fabricante TEXT, modelo TEXT );";
                Executar(sql, new List<KeyValuePair<string, object>>());
            }
            finally
            {
                DestravarMutex();
            }
        }
        
        /// <summary>
        /// Retorna uma lista de periféricos conhecidos
        /// </summary>
        public List<PerifericoDispositivo> Listar() {
            try
            {
                TravarMutex();

                var perifericos = new List<PerifericoDispositivo>();
                using (DbDataReader reader = Consulta("SELECT tipo_id, nome, fabricante, modelo FROM periferico_dispositivo", new List<KeyValuePair<string, object>>()))
                {
                    // An empty table returns the empty list; the finally block still unlocks the
                    // mutex.
                    if (!reader.HasRows)
                        return perifericos;

                    while (reader.Read())
                    {
                        PerifericoDispositivo p = new PerifericoDispositivo
                        {
                            nome = reader.GetString("nome"),
                            fabricante = reader.GetString("fabricante"),
                            modelo = reader.GetString("modelo"),
                            tipo_id = (Model.Enums.TipoPeriferico)reader.GetInt("tipo_id")
                        };
                        perifericos.Add(p);
                    }
                    reader.Close();
                }

                return perifericos;
            }
            finally
            {
                DestravarMutex();
            }
        }
        

        public bool Adicionar(PerifericoDispositivo periferico) {
            try
            {
                TravarMutex();

                List<KeyValuePair<string, object>> keyVal = new List<KeyValuePair<string, object>>();
                keyVal.Add(new KeyValuePair<string, object>("nome", periferico.nome));
                keyVal.Add(new KeyValuePair<string, object>("fabricante", periferico.fabricante));
                keyVal.Add(new KeyValuePair<string, object>("modelo", periferico.modelo));
                keyVal.Add(new KeyValuePair<string, object>("tipo_id", periferico.tipo_id));

                // This three-argument call resolves to the base class insert, not to this
                // one-argument overload. A count above zero is reported as success.
                var resultado = Adicionar("periferico_dispositivo", keyVal, false);
                if (resultado > 0)
                    return true;

                return false;
            }
            finally
            {
                DestravarMutex();
            }

            
        }

        /// <summary>
        /// Manufacturer is not part of the match, and because Adicionar does not check for
        /// duplicates, one call removes every row sharing this name, type and model.
        /// </summary>
        public bool Excluir(PerifericoDispositivo periferico)
        {
            try
            {
                TravarMutex();

                List<KeyValuePair<string, object>> keyval = new List<KeyValuePair<string, object>>();
                keyval.Add(new KeyValuePair<string, object>("nome", periferico.nome));
                keyval.Add(new KeyValuePair<string, object>("tipo_id", periferico.tipo_id));
                keyval.Add(new KeyValuePair<string, object>("modelo", periferico.modelo));

                int resultado = Executar("DELETE FROM periferico_dispositivo WHERE nome=@nome AND tipo_id=@tipo_id AND modelo=@modelo", keyval);
                // True means at least one row was deleted; false means no row matched.
                if (resultado > 0)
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
