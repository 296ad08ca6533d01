/*
 * Wraps a single Filtro under the filtro_body property.
 */
namespace Talsaria.Helpdesk.Model
{
    public class FiltroBody
    {
        public Filtro filtro_body { get; set; }
    }
}
