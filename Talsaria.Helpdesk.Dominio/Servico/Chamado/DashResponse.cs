/*
 * Response shape carrying a single integer count in contador.
 */
namespace Talsaria.Helpdesk.Dominio.Servico.Chamado
{
    public class DashResponse
    {
        public int contador { get; set; }
    }
}
