/*
 * Pairs a numeric id with display text for a primary category.
 */
namespace Talsaria.Helpdesk.Model
{
    public class CategoriaPrimaria
    {
        public int id { get; set; }
        public string text { get; set; }
    }
}
