/*
 * Request body that carries a user name and a password.
 */
namespace Talsaria.Helpdesk.Dominio.Servico.Instalacao
{
    public class UsuarioRequest
    {
        public string usuario { get; set; }
        public string senha { get; set; }
    }
}
