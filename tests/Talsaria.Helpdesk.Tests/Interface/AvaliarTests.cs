using System.Windows.Forms;
using Talsaria.Helpdesk.Agente.Interface;
using Talsaria.Helpdesk.Dominio.Servico.Chamado;
using Talsaria.Helpdesk.Model;
using Xunit;

namespace Talsaria.Helpdesk.Tests.Interface
{
    [Collection("Banco")]
    public class AvaliarTests : IClassFixture<ServidorHelpdesk>
    {
        [Fact]
        public void AvaliaUmChamadoDaListaDosNaoAvaliados()
        {
            var lista = new listagemChamados { statusChamado = FiltroChamado.NaoAvaliados };
            Chamado chamado;
            using (Tela.Mostrar(lista))
            {
                var grade = Tela.Campo<DataGridView>(lista, "_gridListagemChamados");
                Assert.Equal(3, grade.Rows.Count);
                chamado = (Chamado)grade.Rows[0].Cells["chamado"].Value;
            }

            var avaliar = new frAvaliar(chamado);
            using (avaliar)
            {
                avaliar.Show();
                Tela.Campo<NumericUpDown>(avaliar, "_numNota").Value = 4;
                Tela.Campo<Control>(avaliar, "_txtDescricao").Text = "Bom atendimento.";
                Tela.Clicar(avaliar, "_btnAvaliar_Click");
                Assert.Equal(DialogResult.OK, avaliar.DialogResult);
            }

            Assert.Equal(2, new ChamadoApi().ObterQuantidadeNaoAvaliados());
        }
    }
}
