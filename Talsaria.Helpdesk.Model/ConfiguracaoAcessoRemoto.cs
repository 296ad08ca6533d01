/*
 * Holds a single flag saying whether remote access is used.
 */
namespace Talsaria.Helpdesk.Model
{
    public class ConfiguracaoAcessoRemoto
    {
        public bool utiliza_acesso_remoto { get; set; }
    }
}
