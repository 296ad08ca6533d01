using Talsaria.Helpdesk.Model.Enums;

namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// A peripheral attached to the device.
    /// </summary>
    public class PerifericoDispositivo
    {
        public string nome { get; set; }
        public string fabricante { get; set; }
        public string modelo { get; set; }
        public TipoPeriferico tipo_id { get; set; }
    }
}
