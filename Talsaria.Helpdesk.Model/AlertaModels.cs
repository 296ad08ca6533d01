/*
 * Alert shapes built on the base Alerta: one adds a drive name, one adds an id with a list of
 * dated occurrences. A third, standalone type records an alert type's situation at a given moment,
 * with a tag.
 */
using Talsaria.Helpdesk.Model.Enums;
using System;
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Model
{
    public class AlertaDisco : Alerta
    {
        public string unidade_nome { get; set; }
    }

    public class AlertaMultiplo : Alerta
    {
        public int Id { get; set; }
        public List<EventoData> ocorrencias { get; set; }
    }

    public class AlertaSituacao
    {
        public TipoAlerta alerta_tipo_id { get; set; }
        public Situacao situacao { get; set; }
        public DateTime data { get; set; }
        public string tag { get; set; }
    }
}
