/*
 * Reads, writes and deletes the device's hardware description in the dispositivo table through the
 * BaseRepositorio helpers. Every method takes the repository lock first and releases it in a
 * finally block, so the lock is freed on early returns and on exceptions alike. Writes work as an
 * upsert: an update over all rows is tried first, and an insert happens only when nothing was
 * updated.
 */
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;
using System.Collections.Generic;
using System.Data.Common;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    public class DispositivoRepositorio : BaseRepositorio
    {
        public Dispositivo Obter()
        {
            try
            {
                TravarMutex();

                Dispositivo retorno = null;
                using (DbDataReader reader = Consulta("select nome, memoria_ram, tipo, processador, placa_mae, numero_serial_placa_mae, papel from dispositivo", new List<KeyValuePair<string, object>>()))
                {
                    // An empty table yields null; otherwise only the first row is mapped and any
                    // further rows are ignored.
                    if (!reader.HasRows) return retorno;
                    reader.Read();
                    retorno = new Dispositivo()
                    {
                        Nome = reader.GetString("nome"),
                        MemoriaRam = reader.GetString("memoria_ram"),
                        Tipo = reader.GetInt("tipo"),
                        Processador = reader.GetString("processador"),
                        PlacaMae = reader.GetString("placa_mae"),
                        NumeroSerialPlacaMae = reader.GetString("numero_serial_placa_mae"),
                        Papel = reader.GetString("papel")
                    };
                    reader.Close();
                }
                return retorno;
            }
            finally
            {
                DestravarMutex();
            }
        }
        public bool AtualizarOuAdicionar(Dispositivo dispositivo)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> data = new List<KeyValuePair<string, object>>();
                data.Add(new KeyValuePair<string, object>("nome", dispositivo.Nome));
                data.Add(new KeyValuePair<string, object>("memoria_ram", dispositivo.MemoriaRam));
                data.Add(new KeyValuePair<string, object>("tipo", dispositivo.Tipo));
                data.Add(new KeyValuePair<string, object>("processador", dispositivo.Processador));
                data.Add(new KeyValuePair<string, object>("placa_mae", dispositivo.PlacaMae));
                data.Add(new KeyValuePair<string, object>("numero_serial_placa_mae", dispositivo.NumeroSerialPlacaMae));
                data.Add(new KeyValuePair<string, object>("papel", dispositivo.Papel));

                // The condition 1=1 is true for every row, so all existing rows get these values;
                // a positive result means at least one row was changed and no insert is needed.
                var result = Atualizar("dispositivo", data, "1=1");
                if (result > 0) return true;
                // Reached only when the update changed nothing, for example on an empty table, so
                // the first save creates the row.
                result = Adicionar("dispositivo", data, false);
                if (result > 0) return true;
                return false;
            }
            finally
            {
                DestravarMutex();
            }
        }
        public bool Excluir(Dispositivo computador)
        {
            try
            {
                TravarMutex();
                List<KeyValuePair<string, object>> data = new List<KeyValuePair<string, object>>();
                // The statement has no WHERE clause, so every dispositivo row is deleted; the
                // result is false when the table was already empty.
                var result = Executar("DELETE FROM dispositivo", data);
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
