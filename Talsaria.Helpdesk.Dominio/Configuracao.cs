using Talsaria.Helpdesk.Dominio.Repositorio;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio
{
    /// <summary>
    /// The agent's settings as the configuracao table holds them. Corrente reads the table on each
    /// call, so it always gives what the service or the screens stored last; with no row yet
    /// every value is empty.
    /// </summary>
    public class Configuracao
    {
        private readonly ConfiguracaoModel _modelo;

        private Configuracao(ConfiguracaoModel modelo)
        {
            _modelo = modelo;
        }

        public static Configuracao Corrente
        {
            get
            {
                using (var repositorio = new ConfiguracaoRepositorio())
                {
                    return new Configuracao(repositorio.Obter() ?? new ConfiguracaoModel());
                }
            }
        }

        public string NomeCliente => _modelo.NomeCliente;
        public string NomeContato => _modelo.NomeContato;
        public string Email => _modelo.Email;
        public string Telefone => _modelo.Telefone;
        public string Token => _modelo.Token;
        public int Idioma => _modelo.Idioma;
        public string Browser => _modelo.Browser;
        public string ProxyEndereco => _modelo.ProxyEndereco;
        public string ProxyPorta => _modelo.ProxyPorta;
        public string ProxyUsuario => _modelo.ProxyUsuario;
        public string ProxySenha => _modelo.ProxySenha;

        /// <summary>
        /// Stores the contact data typed when opening a ticket, to fill the next ones.
        /// </summary>
        public void AdicionarOuAtualizarParametrosChamado(string nomeContato, string email, string telefone)
        {
            using (var repositorio = new ConfiguracaoRepositorio())
            {
                repositorio.AdicionarOuAtualizarChamado(nomeContato, email, telefone);
            }
            _modelo.NomeContato = nomeContato;
            _modelo.Email = email;
            _modelo.Telefone = telefone;
        }
    }
}
