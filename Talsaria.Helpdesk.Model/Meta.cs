/*
 * Wraps a single Paginate value under the paginate property.
 */
namespace Talsaria.Helpdesk.Model
{
    public class Meta
    {
        public Paginate paginate { get; set; }
    }
}
