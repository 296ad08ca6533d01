/*
 * Keeps a local SQLite table of memory modules, with capacity, maker, number, slot, serial and
 * speed stored as text and tipo_id as an integer. The constructor creates the table when it is
 * absent. Listar reads every row into objects, Adicionar inserts one, and Excluir removes rows
 * matching a number and serial pair. Every method holds the base class mutex for its whole body
 * and releases it in finally, so calls from different threads do not interleave on the connection.
 */
using System.Collections.Generic;
using System.Data.Common;
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    public class DispositivoMemoriaRepositorio : BaseRepositorio
    {
        public DispositivoMemoriaRepositorio()
        {
            CriaTabelaSeNecessario();
        }

        private void CriaTabelaSeNecessario()
        {
            try
            {
                TravarMutex();

                // A non-null result equal to the table name means the table already exists and
                // creation is skipped; anything else runs CREATE TABLE.
                string sql = $"SELECT name FROM sqlite_master WHERE name='dispositivo_memoria'";

                string possuiTabela = ExecutarScalar(sql);

                if (possuiTabela != null)
                    if (possuiTabela == "dispositivo_memoria")
                        return;

                // All descriptive fields are TEXT, so capacity and speed keep whatever string form
                // they were given and are not compared numerically.
                Executar(@"CREATE TABLE dispositivo_memoria ( 
                tipo_id INTEGER, 
                capacidade TEXT, 
                fabricante TEXT, 
                numero TEXT, 
                local TEXT, 
                serial TEXT,
                velocidade TEXT
            );", new List<KeyValuePair<string, object>>());
            }
            finally
            {

                DestravarMutex();
            }
        }

        public List<DispositivoMemoria> Listar()
        {
            try
            {
                TravarMutex();

                List<DispositivoMemoria> lista = new List<DispositivoMemoria>();

                // There is no ORDER BY, so callers must not rely on the order of the returned
                // list.
                using (var  reader = Consulta("SELECT tipo_id, capacidade, fabricante, numero, local, serial, velocidade " +
                                         "FROM dispositivo_memoria",new List<KeyValuePair<string, object>>()))
                {
                    // An empty table yields an empty list, never null.
                    if (!reader.HasRows)
                        return lista;

                    while (reader.Read())
                    {
                        // Each column is read by name, so renaming a column here also requires
                        // changing the CREATE TABLE above and the parameters in Adicionar.
                        DispositivoMemoria memoria = new DispositivoMemoria()
                        {
                            capacidade = reader.GetString("capacidade"),
                            numero = reader.GetString("numero"),
                            fabricante = reader.GetString("fabricante"),
                            local = reader.GetString("local"),
                            serial = reader.GetString("serial"),
                            velocidade = reader.GetString("velocidade"),
                            tipo_id = reader.GetInt("tipo_id")
                        };

                        lista.Add(memoria);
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

        public bool Adicionar(DispositivoMemoria memoria)
        {
            try
            {
                TravarMutex();

                // Parameter names must match the column names, since they are handed to the base
                // insert together with the table name.
                var parametros = new List<KeyValuePair<string, object>>();
                parametros.Add(new KeyValuePair<string, object>("capacidade", memoria.capacidade));
                parametros.Add(new KeyValuePair<string, object>("fabricante", memoria.fabricante));
                parametros.Add(new KeyValuePair<string, object>("numero", memoria.numero));
                parametros.Add(new KeyValuePair<string, object>("tipo_id", memoria.tipo_id));
                parametros.Add(new KeyValuePair<string, object>("local", memoria.local));
                parametros.Add(new KeyValuePair<string, object>("serial", memoria.serial));
                parametros.Add(new KeyValuePair<string, object>("velocidade", memoria.velocidade));

                // Success is reported as true when at least one row was affected.
                var linha = Adicionar("dispositivo_memoria", parametros);

                if (linha > 0)
                    return true;

                return false;
            }
            finally
            {

                DestravarMutex();
            }
        }

        public bool Excluir(DispositivoMemoria memoria)
        {
            try
            {
                TravarMutex();

                var parametros = new List<KeyValuePair<string, object>>();
                // Only numero and serial identify the rows to delete; the other fields of the
                // argument are not checked.
                parametros.Add(new KeyValuePair<string, object>("numero", memoria.numero));
                parametros.Add(new KeyValuePair<string, object>("serial", memoria.serial));

                // Every row sharing both values is removed, so duplicate modules are all deleted
                // at once. True is returned if at least one row went away.
                var linha = Executar("DELETE FROM dispositivo_memoria WHERE numero=@numero AND serial=@serial", parametros);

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
