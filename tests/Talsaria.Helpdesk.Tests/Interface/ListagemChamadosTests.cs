using System.Windows.Forms;
using Talsaria.Helpdesk.Agente.Interface;
using Talsaria.Helpdesk.Agente.Interface.classes;
using Talsaria.Helpdesk.Linguagem;
using Talsaria.Helpdesk.Model;
using Xunit;

namespace Talsaria.Helpdesk.Tests.Interface
{
    [Collection("Banco")]
    public class ListagemChamadosTests : IClassFixture<ServidorHelpdesk>
    {
        [Fact]
        public void ListaEmPaginasDe14EODuploCliqueSelecionaOChamado()
        {
            var tela = new listagemChamados { statusChamado = FiltroChamado.MeusChamados };
            Chamado selecionado = null;
            tela.selecionouChamado += (s, e) => selecionado = e.chamado;

            using (Tela.Mostrar(tela))
            {
                var grade = Tela.Campo<DataGridView>(tela, "_gridListagemChamados");
                var paginacao = Tela.Campo<Control>(tela, "_lblDispalyPaginacao");

                // The 15 tickets not closed, newest first.
                Assert.Equal(14, grade.Rows.Count);
                var primeira = (ChamadoGrid)grade.Rows[0].DataBoundItem;
                Assert.Equal(1015, primeira.ticket);
                Assert.Equal(Resources.AGENDADOS, primeira.status);
                Assert.Equal(string.Format(Resources.PAGINACAO, 1, 14, 15), paginacao.Text);
                Assert.False(Tela.Campo<Control>(tela, "_btnAnterior").Enabled);

                Tela.Clicar(tela, "_btnProximo_Click");
                Assert.Equal(1, grade.Rows.Count);
                var ultima = (ChamadoGrid)grade.Rows[0].DataBoundItem;
                Assert.Equal(1001, ultima.ticket);
                Assert.Equal("Hardware", ultima.categoria1);
                Assert.Equal(string.Format(Resources.PAGINACAO, 15, 15, 15), paginacao.Text);
                Assert.False(Tela.Campo<Control>(tela, "_btnProximo").Enabled);

                grade.CurrentCell = grade.Rows[0].Cells[1];
                Tela.Clicar(tela, "_gridListagemChamados_CellDoubleClick", grade, new DataGridViewCellEventArgs(1, 0));
                Assert.Equal(1001, selecionado.codigo);
            }
        }
    }
}
