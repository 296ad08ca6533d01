using System.IO;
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
    public class DetalhesChamadoTests : IClassFixture<ServidorHelpdesk>
    {
        private static Chamado Chamado(FiltroChamado filtro, int codigo)
        {
            return new ChamadoApi().Listar(new Filtro { filtro_status = filtro }, false, "id", true, 14, 1)
                .lista.Single(c => c.codigo == codigo);
        }

        [Fact]
        public void MostraOChamadoEGuardaUmAcompanhamentoComAnexo()
        {
            var tela = new detalhesChamado { chamado = Chamado(FiltroChamado.EmAtendimento, 1009), statusChamado = FiltroChamado.EmAtendimento };
            var anexo = Path.GetTempFileName();
            File.WriteAllText(anexo, "log do equipamento");

            using (Tela.Mostrar(tela))
            {
                Assert.Equal("#1009", Tela.Campo<Control>(tela, "_codChamado").Text);
                Assert.Equal("Joana Ribeiro", Tela.Campo<Control>(tela, "_lblTecnico").Text);
                Assert.Equal(Resources.EM_ATENDIMENTO, Tela.Campo<Control>(tela, "_lblStatus").Text);
                var acompanhamentos = Tela.Campo<Panel>(tela, "_panelAcompanhamentos");
                Assert.Equal(2, acompanhamentos.Controls.Count);
                Assert.Equal("Ana Souza", Tela.Campo<Control>(tela, "_txtNomeAcompanhamento").Text);

                Tela.Clicar(tela, "bunifuFlatButton1_Click");
                Tela.Campo<Control>(tela, "_txtAcompanhamento").Text = "Segue o log pedido.";
                Tela.Definir(tela, "path_anexo", anexo);
                Tela.Clicar(tela, "_btnSalvarAcompanhamento_Click");

                Assert.Equal(Resources.MSG_SUCESSO_ACOMPANHAMENTO, Tela.Campo<Control>(tela, "_lblAlerta").Text);
                Assert.Equal(3, acompanhamentos.Controls.Count);
                // The history comes oldest first, so the new follow-up is the entry added last.
                var novo = (acompanhamento)acompanhamentos.Controls[2];
                Assert.Equal("Segue o log pedido.", Tela.Campo<Control>(novo, "_descricaoLog").Text);
                Assert.True(Tela.Campo<Control>(novo, "_linkAnexo").Visible);
                Assert.Equal(string.Empty, Tela.Campo<string>(tela, "path_anexo"));
            }
            File.Delete(anexo);
        }

        [Fact]
        public void ReabreUmChamadoFechadoEVoltaParaALista()
        {
            var tela = new detalhesChamado { chamado = Chamado(FiltroChamado.Finalizado, 1017), statusChamado = FiltroChamado.Finalizado };
            FiltroChamado? voltouPara = null;
            tela.voltou += (s, e) => voltouPara = e.tipoChamado;
            var aguardando = new ChamadoApi().ObterQuantidadeAgendadoAtendimento();

            using (Tela.Mostrar(tela))
            {
                Assert.True(Tela.Campo<Control>(tela, "_btnReabrirChamado").Visible);
                Assert.False(Tela.Campo<Control>(tela, "_btnSalvarAcompanhamento").Visible);

                Tela.Clicar(tela, "btn_reabrir_Click");
                var reabrir = Application.OpenForms.OfType<frReabrir>().Single();
                Tela.Campo<Control>(reabrir, "_txtMotivo").Text = "O problema voltou.";
                Tela.Clicar(reabrir, "_btnReabrir_Click");

                Assert.True(reabrir.IsDisposed);
                Assert.Equal(FiltroChamado.Finalizado, voltouPara);
                Assert.Equal(aguardando + 1, new ChamadoApi().ObterQuantidadeAgendadoAtendimento());
            }
        }
    }
}
