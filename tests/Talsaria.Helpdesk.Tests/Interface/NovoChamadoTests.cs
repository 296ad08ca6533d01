using System.Linq;
using System.Windows.Forms;
using Talsaria.Helpdesk.Agente.Interface;
using Talsaria.Helpdesk.Dominio.Servico.Chamado;
using Talsaria.Helpdesk.Linguagem;
using Talsaria.Helpdesk.Model;
using Xunit;

namespace Talsaria.Helpdesk.Tests.Interface
{
    [Collection("Banco")]
    public class NovoChamadoTests : IClassFixture<ServidorHelpdesk>
    {
        [Fact]
        public void RecusaDescricaoVaziaECriaOChamadoComAsCategorias()
        {
            var tela = new novoChamado();
            string mensagem = null;
            tela.criouChamado += (s, e) => mensagem = e.mensagem;

            using (Tela.Mostrar(tela))
            {
                Assert.Equal("ana@exemplo.example", Tela.Campo<Control>(tela, "textEmail").Text);
                var primaria = Tela.Campo<ComboBox>(tela, "_dropCatPrimaria");
                var secundaria = Tela.Campo<ComboBox>(tela, "_dropCatSecundaria");
                Assert.True(primaria.Visible);

                // The categories come from the server on the first hover over the list.
                Tela.Clicar(tela, "_dropCatPrimaria_MouseHover");
                Assert.Equal(3, primaria.Items.Count);
                primaria.SelectedValue = 2;
                Assert.Equal(3, secundaria.Items.Count);
                secundaria.SelectedValue = 21;

                Tela.Campo<Control>(tela, "textAssunto").Text = "Sem acesso ao e-mail";
                Tela.Clicar(tela, "_btnCriaChamado_Click");
                Assert.Equal(Resources.MSG_CARACTERES, Tela.Campo<Control>(tela, "_lblAlerta").Text);
                Assert.Null(mensagem);

                Tela.Campo<Control>(tela, "textDescChamado").Text = "O e-mail pede a senha a cada minuto.";
                Tela.Clicar(tela, "_btnCriaChamado_Click");
                Assert.Equal("Ticket #1021", mensagem);
            }

            var criado = new ChamadoApi().Listar(new Filtro { filtro_status = FiltroChamado.Aberto }, true, "id", true, 14, 1).lista.First();
            Assert.Equal(1021, criado.codigo);
            Assert.Equal("Software", criado.categoria_primaria);
            Assert.Equal("E-mail", criado.categoria_secundaria);
            Assert.Equal("Sem acesso ao e-mail", criado.assunto);
        }

        /// <summary>
        /// Through the main window's menu: Cancel hides only the new ticket's own window, which the
        /// menu shows again with the fields kept; the dashboard button leads back.
        /// </summary>
        [Fact]
        public void CancelarEscondeSoAJanelaDoNovoChamadoQueVoltaComOsCampos()
        {
            using (var principal = new frPrincipal())
            {
                principal.Show();
                Application.DoEvents();
                var menu = principal.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().ToList();
                var painel = Tela.Campo<Panel>(principal, "_tela");

                menu.Single(x => x.Text == Resources.NOVO_CHAMADO).PerformClick();
                var janela = Tela.Campo<Form>(principal, "_janelaNovoChamado");
                var tela = janela.Controls.OfType<novoChamado>().Single();
                Tela.Campo<Control>(tela, "textAssunto").Text = "Impressora sem papel";
                Tela.Clicar(tela, "btnCancelar_Click");
                Application.DoEvents();
                Assert.True(principal.Visible);
                Assert.False(janela.Visible);

                menu.Single(x => x.Text == Resources.NOVO_CHAMADO).PerformClick();
                Assert.Same(janela, Tela.Campo<Form>(principal, "_janelaNovoChamado"));
                Assert.True(janela.Visible);
                Assert.Equal("Impressora sem papel", Tela.Campo<Control>(tela, "textAssunto").Text);

                menu.Single(x => x.Text == Resources.AJUDA).PerformClick();
                menu.Single(x => x.Text == Resources.DASHBOARD_TITULO).PerformClick();
                Assert.IsType<dashboard>(painel.Controls.Cast<Control>().Single());
                janela.Dispose();
            }
        }
    }
}
