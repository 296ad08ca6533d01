/*
 * Carries one alert's severity, title, description and type, with severity and type as enums and
 * no logic of its own.
 */
namespace Talsaria.Helpdesk.Model {
    public class Alerta {
        public GravidadeAlerta gravidade_id { get; set; }
        public string titulo { get; set; }
        public string descricao { get; set; }
        public TipoAlerta alerta_tipo_id { get; set; }
    }
}
