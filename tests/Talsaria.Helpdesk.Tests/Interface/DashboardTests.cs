using Talsaria.Helpdesk.Agente.Interface;
using Talsaria.Helpdesk.Model;
using System.Windows.Forms;
using Xunit;

namespace Talsaria.Helpdesk.Tests.Interface
{
    [Collection("Banco")]
    public class DashboardTests : IClassFixture<ServidorHelpdesk>
    {
        [Fact]
        public void MostraAsContagensDoServidorEUmBlocoAbreALista()
        {
            var tela = new dashboard();
            FiltroChamado? filtro = null;
            tela.clicouNaDashboard += (s, e) => filtro = e.tipoChamado;

            using (Tela.Mostrar(tela))
            {
                // The seed holds 15 tickets not closed: 8 waiting, 4 in service, 3 scheduled; and
                // 3 closed ones not rated.
                Assert.Equal("15", Tela.Campo<Control>(tela, "meusChamadosText").Text);
                Assert.Equal("8", Tela.Campo<Control>(tela, "agAtendimentoText").Text);
                Assert.Equal("4", Tela.Campo<Control>(tela, "emAtendimentoText").Text);
                Assert.Equal("3", Tela.Campo<Control>(tela, "agendadosText").Text);
                Assert.Equal("3", Tela.Campo<Control>(tela, "naoAvaliadosText").Text);

                Tela.Clicar(tela, "btnEmAtendimento_Click");
                Assert.Equal(FiltroChamado.EmAtendimento, filtro);
            }
        }
    }
}
