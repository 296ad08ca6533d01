/*
 * Pairs a numeric id with display text for a secondary category.
 */
namespace Talsaria.Helpdesk.Model
{
    public class CategoriaSecundaria
    {
        public int id { get; set; }
        public string text { get; set; }
    }
}
