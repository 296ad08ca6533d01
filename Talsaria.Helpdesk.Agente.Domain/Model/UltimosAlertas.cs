/*
 * Holds a resolved and an error Alerta sequence; both stay null until assigned.
 */
using System.Collections.Generic;

namespace Talsaria.Helpdesk.Agente.Domain.Model;

public class UltimosAlertas {
    public IEnumerable<Alerta> AlertasResolvidos { get; set; }
    public IEnumerable<Alerta> AlertasErros { get; set; }
}
