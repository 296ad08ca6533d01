/*
 * Carries the data for an advance event: an installation response and its mode, plus credentials
 * or a token, depending on which constructor built it.
 */
using Talsaria.Helpdesk.Dominio.Servico.Instalacao;

using System;

namespace Talsaria.Helpdesk.Agente.Assistente.classes
{
    internal class AvancarEventArgs : EventArgs
    {
        internal InstalacaoResponse retorno;
        internal TipoInstalacao tipo;
        /// <summary>
        /// Set only by the five-argument constructor; the others leave it false.
        /// </summary>
        internal bool isServidor;
        internal string login;
        internal string senha;
        internal string token;

        /// <summary>
        /// Leaves login, senha and token null and isServidor false.
        /// </summary>
        public AvancarEventArgs(InstalacaoResponse retorno, TipoInstalacao tipo)
        {
            this.retorno = retorno;
            this.tipo = tipo;
        }

        public AvancarEventArgs(InstalacaoResponse retorno, TipoInstalacao tipo, String login, string senha)
        {
            this.retorno = retorno;
            this.tipo = tipo;
            this.login = login;
            this.senha = senha;
        }
        public AvancarEventArgs(InstalacaoResponse retorno, TipoInstalacao tipo, String login, string senha, bool isServidor)
        {
            this.retorno = retorno;
            this.tipo = tipo;
            this.isServidor = isServidor;
            this.login = login;
            this.senha = senha;
        }

        /// <summary>
        /// Sets only the token, so retorno stays null and tipo defaults to Login (0).
        /// </summary>
        public AvancarEventArgs(string token)
        {
            this.token = token;
        }

    }
}
