using System.Windows.Forms;
using Talsaria.Helpdesk.Agente.SolicitacaoVNC;
using Talsaria.Helpdesk.Dominio.Repositorio;
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Model.Enums;
using Talsaria.Helpdesk.Tests.Dominio;
using Xunit;

namespace Talsaria.Helpdesk.Tests.SolicitacaoVNC
{
    /// <summary>
    /// The request window opened directly, as Program would open it past the licence check.
    /// </summary>
    [Collection("Banco")]
    public class FrSolicitacaoTests
    {
        [Fact]
        public void JanelaGuardaARespostaDoUsuarioNaSessao()
        {
            using (var banco = new BancoTeste())
                banco.Executar("DROP TABLE IF EXISTS acesso_remoto");

            Assert.Equal("2", Responder(71, "btnAceitar"));
            Assert.Equal("6", Responder(72, "btnRecusar"));

            // The agent takes the accepted session as an open one.
            using (var repositorio = new SessaoRemotaRepositorio())
                Assert.Equal(71, Assert.Single(repositorio.ListaAbertas()).Id);
        }

        /// <summary>
        /// Stores a pending request, opens the window, clicks the button and returns the status
        /// the session was left with.
        /// </summary>
        private static string Responder(int id, string botao)
        {
            using (var repositorio = new SessaoRemotaRepositorio())
            {
                repositorio.Adicionar(new SessaoRemota
                {
                    Id = id, Usuario = "tecnico.ana", NomeUsuario = "Ana Souza", Empresa = "Suporte Norte",
                    Status = 1, Tipo = TipoSessaoRemota.VNC, Token = "sessao-" + id
                });
            }

            using (var janela = new frSolicitacao())
            {
                janela.Show();
                Assert.Contains("Ana Souza", janela.Controls.Find("lblTecnico", true)[0].Text);
                Assert.Equal("Suporte Norte", janela.Controls.Find("lblEmpresa", true)[0].Text);

                ((Button)janela.Controls.Find(botao, true)[0]).PerformClick();
                Assert.True(janela.IsDisposed);
            }

            using (var banco = new BancoTeste())
                return banco.Valor("SELECT status FROM acesso_remoto WHERE id = " + id);
        }
    }
}
