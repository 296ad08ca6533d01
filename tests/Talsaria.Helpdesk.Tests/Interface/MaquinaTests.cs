using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talsaria.Helpdesk.Agente.Interface;
using Talsaria.Helpdesk.Agente.Interface.Telas;
using Talsaria.Helpdesk.Agente.Interface.ViewModel;
using Talsaria.Helpdesk.Linguagem;
using Xunit;

namespace Talsaria.Helpdesk.Tests.Interface
{
    /// <summary>
    /// The screens about this machine: help, its information and its profile's checks.
    /// </summary>
    [Collection("Banco")]
    public class MaquinaTests : IClassFixture<ServidorHelpdesk>
    {
        [Fact]
        public void AjudaBaixaOSuporteRemotoDoServidor()
        {
            var baixado = Path.Combine(Path.GetTempPath(), "TeamViewer.exe");
            File.Delete(baixado);
            var tela = new ajuda();

            using (Tela.Mostrar(tela))
            {
                Tela.Clicar(tela, "bunifuImageButton2_Click");
                // The download runs off the window's thread, so the click returns before it ends.
                Assert.False(File.Exists(baixado));
                var limite = DateTime.Now.AddSeconds(30);
                while (!File.Exists(baixado) && DateTime.Now < limite)
                    Application.DoEvents();
            }

            // No remote support tool is installed here, so the screen fetched it to start it.
            Assert.StartsWith("Stand-in of the remote support tool", File.ReadAllText(baixado));
            File.Delete(baixado);
        }

        [Fact]
        public void InformacoesMostramEsteComputadorEOCliente()
        {
            var tela = new informacoes();

            using (Tela.Mostrar(tela))
            {
                var linhas = (List<KeyValuePair<string, string>>)Tela.Campo<DataGridView>(tela, "_gridInfos").DataSource;
                Assert.Equal(new KeyValuePair<string, string>(Resources.NOME_DISPOSITIVO, Environment.MachineName), linhas[0]);
                Assert.Equal("CLIENTE EXEMPLO", linhas.Single(l => l.Key == Resources.CLIENTE).Value);
                Assert.Equal(Environment.MachineName, Tela.Campo<Control>(tela, "nomePcText").Text);
            }
        }

        [Fact]
        public void PerfilMostraONomeEAsVerificacoes()
        {
            var tela = new perfil();

            using (Tela.Mostrar(tela))
            {
                Assert.Equal("Estação padrão", Tela.Campo<Control>(tela, "_lblNomePerfil").Text);
                Assert.EndsWith(":", Tela.Campo<Control>(tela, "txtMeuPerfil").Text);

                Tela.Clicar(tela, "_btnVerificar_Click");
                var verificacoes = Tela.Campo<DataGridView>(tela, "_gridPerfilMaquina").Rows.Cast<DataGridViewRow>()
                    .Select(r => (PerfilMaquinaGrid)r.DataBoundItem).ToList();
                Assert.Equal(3, verificacoes.Count);
                Assert.Equal("Antivírus ativo", verificacoes[2].descricao);
                Assert.False(verificacoes[2].status);
            }
        }
    }
}
