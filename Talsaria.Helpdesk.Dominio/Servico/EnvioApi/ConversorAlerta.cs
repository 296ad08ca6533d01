/*
 * Turns event records into alerts, with one AlertaMultiplo for each distinct combination of Id,
 * Mensagem and Source, ordered by Id. Each alert gets a fixed severity and alert type, and each
 * record in the group becomes an occurrence that carries the record's Data and RecordId.
 */
using Talsaria.Helpdesk.Model;
using System.Collections.Generic;
using System.Linq;

namespace Talsaria.Helpdesk.Dominio.Servico.EnvioApi
{
    public class ConversorAlerta : IConversorAlerta<EventLogInfo>
    {
        public IEnumerable<AlertaMultiplo> ObterAlertas(IEnumerable<EventLogInfo> eventos)
        {
            var alertas = from evento in eventos
                          group evento by new { evento.Id, evento.Mensagem, evento.Source } into eventoAgrupado
                          orderby eventoAgrupado.Key.Id
                          select new AlertaMultiplo()
                          {
                              // The occurrence Id is the record's RecordId, which ControleEnvioAPI
                              // passes to AtualizarEnvio to mark that record as sent.
                              Id = eventoAgrupado.Key.Id,
                              titulo = eventoAgrupado.Key.Source,
                              descricao = eventoAgrupado.Key.Mensagem,
                              gravidade_id = GravidadeAlerta.Major,
                              alerta_tipo_id = TipoAlerta.HelpdeskEventos,
                              ocorrencias = (from datas in eventoAgrupado select new EventoData()
                              { data = datas.Data, Id = datas.RecordId }).ToList()
                          };

            // The query is deferred, so it is evaluated again every time the caller enumerates it.
            return alertas;
        }
    }
}
