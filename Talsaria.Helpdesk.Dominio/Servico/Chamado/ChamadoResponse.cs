/*
 * Response holding a Chamado together with error_code and error_message strings; it does not
 * derive from BaseResponse.
 */
namespace Talsaria.Helpdesk.Dominio.Servico.Chamado
{
    public class ChamadoResponse
    {
        public Talsaria.Helpdesk.Model.Chamado chamado { get; set; }
        public string error_code { get; set; }
        public string error_message { get; set; }
    }
}
