/*
 * Declares the remote-access contract: a configuration-failure event, registering a permitted
 * websocket client, and accepting or rejecting a remote session.
 */
namespace Talsaria.Helpdesk.Dominio.AcessoRemoto
{
    using Talsaria.Helpdesk.Model;

    using System;
    using System.Threading.Tasks;

    public interface IAcessoRemoto
    {
        event EventHandler FalhaConfiguracaoAcessoRemoto;
        Task AdicionaClientComPermissao(EventoWebscoket conexao);
        Task<bool> AceitaSessaoAsync(SessaoRemota sessao);
        void RejeitaSessao(SessaoRemota sessao);
    }
}
