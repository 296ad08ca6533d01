/*
 * Event-related shapes. One selects event ids at a System.Diagnostics.Tracing EventLevel. One
 * pairs an id with a date kept as text. One records a key name with its key event type.
 */
using System.Collections.Generic;
using System.Diagnostics.Tracing;

namespace Talsaria.Helpdesk.Model
{
    public class EventoConfiguracao
    {
        /// <summary>
        /// Starts empty, so a configuration with no ids yields an empty list.
        /// </summary>
        public List<int> Ids { get; set; } = new List<int>();
        public EventLevel Nivel { get; set; }
    }

    public class EventoData
    {
        public int Id { get; set; }
        public string data { get; set; }
    }

    public class EventoTecla
    {
        public string Tecla { get; set; }
        public TipoEventoTecla TipoEvento { get; set; }
    }
}
