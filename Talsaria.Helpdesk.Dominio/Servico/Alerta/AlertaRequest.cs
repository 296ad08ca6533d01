/*
 * Wraps one alert under an alerta property for request bodies.
 */
namespace Talsaria.Helpdesk.Dominio.Servico.Alerta
{
    public class AlertaRequest
    {
        public Talsaria.Helpdesk.Model.Alerta alerta { get; set; }
    }
}
