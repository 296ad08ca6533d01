/*
 * Pairs an id with a flag saying whether that item was sent.
 */
namespace Talsaria.Helpdesk.Model
{
    public class ObjetoEnviado
    {
        public int Id { get; set; }
        public bool Enviado { get; set; }
    }
}
