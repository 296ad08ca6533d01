/*
 * Groups key events into one keyboard command, replayed in list order.
 */
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Model
{
    public class ComandoTeclado
    {
        /// <summary>
        /// Starts as an empty list rather than null, so callers can add keys directly.
        /// </summary>
        public IList<EventoTecla> Teclas { get; set; } = new List<EventoTecla>();
    }
}
