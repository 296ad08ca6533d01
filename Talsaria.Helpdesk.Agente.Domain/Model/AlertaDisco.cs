/*
 * An Alerta plus a unit name, which the inherited Equals and GetHashCode ignore.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Model;
public class AlertaDisco : Alerta {
    public string unidade_nome { get; set; }
}
