/*
 * Wraps one Chamado under a chamado property for use as a request body.
 */
namespace Talsaria.Helpdesk.Dominio.Servico.Chamado
{
    public class ChamadoRequest
    {
        public Talsaria.Helpdesk.Model.Chamado chamado { get; set; }
    }
}
