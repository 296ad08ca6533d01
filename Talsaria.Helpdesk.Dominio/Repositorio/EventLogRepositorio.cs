using System.Collections.Generic;
using System.Data.Common;
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Repositorio
{
    /// <summary>
    /// Events read from the Windows event log, kept in the event_log table until the alerts made
    /// from them reach the server. Each event is known by its record_id; id is the event's id in
    /// the log, which many events share.
    /// </summary>
    public class EventLogRepositorio : BaseRepositorio
    {
        public EventLogRepositorio()
        {
            CriaTabelaSeNecessario();
        }

        private void CriaTabelaSeNecessario()
        {
            try
            {
                TravarMutex();
                if (ExecutarScalar("SELECT name FROM sqlite_master WHERE name='event_log'") == "event_log")
                    return;

                Executar("CREATE TABLE `event_log` ( `id` INTEGER, `record_id` INTEGER, `data` TEXT, `source` TEXT, `mensagem` TEXT, `is_enviado` INTEGER );", new List<KeyValuePair<string, object>>());
            }
            finally
            {
                DestravarMutex();
            }
        }

        public List<EventLogInfo> Listar()
        {
            try
            {
                TravarMutex();
                var lista = new List<EventLogInfo>();
                using (DbDataReader reader = Consulta("SELECT id, record_id, data, source, mensagem, is_enviado FROM event_log ORDER BY rowid", new List<KeyValuePair<string, object>>()))
                {
                    while (reader.Read())
                    {
                        lista.Add(new EventLogInfo()
                        {
                            Id = reader.GetInt("id"),
                            RecordId = reader.GetInt("record_id"),
                            Data = reader.GetString("data"),
                            Source = reader.GetString("source"),
                            Mensagem = reader.GetString("mensagem"),
                            Enviado = reader.GetInt("is_enviado") == 1
                        });
                    }
                }
                return lista;
            }
            finally
            {
                DestravarMutex();
            }
        }

        public bool Adicionar(EventLogInfo evento)
        {
            try
            {
                TravarMutex();
                var campos = new List<KeyValuePair<string, object>>()
                {
                    new KeyValuePair<string, object>("id", evento.Id),
                    new KeyValuePair<string, object>("record_id", evento.RecordId),
                    new KeyValuePair<string, object>("data", evento.Data),
                    new KeyValuePair<string, object>("source", evento.Source),
                    new KeyValuePair<string, object>("mensagem", evento.Mensagem),
                    new KeyValuePair<string, object>("is_enviado", evento.Enviado ? 1 : 0)
                };
                return Adicionar("event_log", campos) > 0;
            }
            finally
            {
                DestravarMutex();
            }
        }

        /// <summary>
        /// Marks the event with this record_id as sent.
        /// </summary>
        public bool AtualizarEnvio(int id)
        {
            try
            {
                TravarMutex();
                var parametros = new List<KeyValuePair<string, object>>()
                {
                    new KeyValuePair<string, object>("record_id", id)
                };
                return Executar("UPDATE event_log SET is_enviado = 1 WHERE record_id = @record_id", parametros) > 0;
            }
            finally
            {
                DestravarMutex();
            }
        }

        public void ExcluirEnviados()
        {
            try
            {
                TravarMutex();
                Executar("DELETE FROM event_log WHERE is_enviado = 1", new List<KeyValuePair<string, object>>());
            }
            finally
            {
                DestravarMutex();
            }
        }
    }
}
