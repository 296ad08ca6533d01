/*
 * Request and response shapes for rating a ticket and for logging a ticket entry; both responses
 * add nothing to BaseResponse.
 */
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Servico.Chamado
{
    public class ChamadoAvaliacaoRequest
    {
        public ChamadoAvaliacao avaliaChamado { get; set; }
    }

    public class ChamadoAvaliacaoResponse : BaseResponse
    {
         
    }

    public class ChamadoLogRequest
    {       
        public ChamadoLog chamadoLog { get; set; }
    }

    public class ChamadoLogResponse : BaseResponse
    {

    }
}
