/*
 * Mutable pair of an integer ID and a sent flag.
 */
namespace Talsaria.Helpdesk.Agente.Domain.Model {
    public class SendedObject {
        public int Id { get; set; }
        public bool Enviado { get; set; }
    }
}
