/*
 * Stores operating system records in the sistema table. Each method takes the repository lock
 * first and releases it in its finally block. Listar maps each row to a SistemaOperacional and
 * casts the stored tipo number to TipoSistema. AtualizarOuAdicionar saves by updating all rows and
 * falls back to an insert.
 */
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;
using System.Collections.Generic;
using System.Data.Common;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    public class SistemaRepositorio : BaseRepositorio
    {
        public List<SistemaOperacional> Listar()
        {
            try
            {
                TravarMutex();
                List<SistemaOperacional> lista = new List<SistemaOperacional>();
                using (DbDataReader reader = Consulta("select nome, licenca, versao, tipo from sistema", new List<KeyValuePair<string, object>>()))
                {
                    // An empty table gives an empty list, not null; the early return also disposes
                    // the reader through the using block.
                    if (!reader.HasRows) return lista;
                    while (reader.Read())
                    {
                        SistemaOperacional sistema = new SistemaOperacional()
                        {
                            Nome = reader.GetString("nome"),
                            Licenca = reader.GetString("licenca"),
                            Versao = reader.GetString("versao"),
                            Tipo = (TipoSistema)reader.GetInt("tipo")
                        };
                        lista.Add(sistema);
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
        public bool AtualizarOuAdicionar(SistemaOperacional Sistema)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> data = new List<KeyValuePair<string, object>>();
                data.Add(new KeyValuePair<string, object>("nome", Sistema.Nome));
                data.Add(new KeyValuePair<string, object>("licenca", Sistema.Licenca));
                data.Add(new KeyValuePair<string, object>("versao", Sistema.Versao));
                data.Add(new KeyValuePair<string, object>("tipo", Sistema.Tipo));

                // Because the 1=1 condition is true for every row, every existing row receives
                // these values; the insert below runs only when no row was updated.
                var result = Atualizar("sistema", data, "1=1");
                if (result > 0) return true;
                result = Adicionar("Sistema", data, false);
                if (result > 0) return true;
                return false;
            }
            finally
            {
                DestravarMutex();
            }
        }
        public bool Excluir(SistemaOperacional Sistema)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> data = new List<KeyValuePair<string, object>>();

                // Deletes every row of sistema; false means nothing was removed, such as when the
                // table was already empty.
                var result = Executar("DELETE FROM sistema", data);
                if (result > 0) return true;
                return false;
            }
            finally
            {
                DestravarMutex();
            }
        }
    }
}
