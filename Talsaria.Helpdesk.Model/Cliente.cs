/*
 * Holds a client as an id paired with a text label.
 */
namespace Talsaria.Helpdesk.Model
{
    public class Cliente
    {
        public int id { get; set; }

        public string text { get; set; }
    }
}
