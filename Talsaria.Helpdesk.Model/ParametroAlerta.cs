/*
 * Pairs an alert type with its parameter value, kept as text.
 */
namespace Talsaria.Helpdesk.Model
{
    public class ParametroAlerta
    {
        public TipoAlerta tipo_alerta_id { get; set; }
        public string valor { get; set; }
    }
}
