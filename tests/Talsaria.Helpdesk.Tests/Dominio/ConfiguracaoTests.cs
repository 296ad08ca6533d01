using Talsaria.Helpdesk.Dominio;
using Talsaria.Helpdesk.Dominio.Repositorio;
using Talsaria.Helpdesk.Model.Enums;
using Xunit;

namespace Talsaria.Helpdesk.Tests.Dominio
{
    [Collection("Banco")]
    public class ConfiguracaoTests
    {
        /// <summary>
        /// The configuracao table as the first versions made it, before the columns that
        /// ConfiguracaoRepositorio adds.
        /// </summary>
        private static void CriarTabelaAntiga(string linha = null)
        {
            using (var banco = new BancoTeste())
            {
                banco.Executar("DROP TABLE IF EXISTS configuracao");
                banco.Executar("CREATE TABLE configuracao (nome_cliente TEXT, nome_contato TEXT, email TEXT, telefone TEXT, id_empresa INTEGER, id_cliente INTEGER, url_logo TEXT, token TEXT)");
                if (linha != null)
                    banco.Executar("INSERT INTO configuracao VALUES (" + linha + ")");
            }
        }

        [Fact]
        public void TabelaAntigaGanhaAsColunasNovasEGuardaOsValores()
        {
            CriarTabelaAntiga("'Oficina Norte', 'Ana', 'ana@norte.example', '11 5555-0100', 3, 7, 'http://logo', 'tk-antigo'");

            using (var repositorio = new ConfiguracaoRepositorio())
            {
                var antes = repositorio.Obter();
                Assert.Equal("Oficina Norte", antes.NomeCliente);
                Assert.Equal("tk-antigo", antes.Token);
                Assert.Equal(7, antes.IdCliente);
                Assert.Null(antes.ProxyEndereco);
                Assert.Null(antes.UltimaVerificacaoEventos);
                Assert.False(antes.Desinstalado);

                Assert.True(repositorio.AdicionarOuAtualizarProxy("10.0.0.1", "3128", "proxy", "segredo"));
                Assert.True(repositorio.AdicionarOuAtualizarIdioma(2));
                Assert.True(repositorio.AdicionarOuAtualizarBloqueioUSB(TipoBloqueioMidiaRemovivel.BloqueioSomenteLeitura));
                Assert.True(repositorio.AdicionarOuAtualizarStatusVNCAntesInstalacao(true));
                Assert.True(repositorio.DefinirSoftwareDesinstalado(true));
            }

            // A second start finds every column and changes nothing.
            using (var repositorio = new ConfiguracaoRepositorio())
            {
                var depois = repositorio.Obter();
                Assert.Equal("Oficina Norte", depois.NomeCliente);
                Assert.Equal("tk-antigo", depois.Token);
                Assert.Equal("10.0.0.1", depois.ProxyEndereco);
                Assert.Equal("3128", depois.ProxyPorta);
                Assert.Equal(2, depois.Idioma);
                Assert.Equal(TipoBloqueioMidiaRemovivel.BloqueioSomenteLeitura, depois.EstadoBloqueioUSBAntesInstalacao);
                Assert.True(depois.VNCInstaladoAntesInstalacao);
                Assert.False(depois.GetScreenInstaladoAntesInstalacao);
                Assert.True(depois.Desinstalado);
            }
        }

        [Fact]
        public void SemLinhaSoAsGravacoesQueAdicionamCriamAConfiguracao()
        {
            CriarTabelaAntiga();

            using (var repositorio = new ConfiguracaoRepositorio())
            {
                Assert.Null(repositorio.Obter());
                Assert.False(repositorio.DefinirSoftwareDesinstalado(true));
                Assert.Null(repositorio.Obter());

                Assert.True(repositorio.AdicionarOuAtualizarToken("tk-novo"));
                Assert.True(repositorio.AdicionarOuAtualizarNomeCliente("Oficina Sul"));
                var configuracao = repositorio.Obter();
                Assert.Equal("tk-novo", configuracao.Token);
                Assert.Equal("Oficina Sul", configuracao.NomeCliente);
            }

            using (var banco = new BancoTeste())
                Assert.Equal("1", banco.Valor("SELECT COUNT(*) FROM configuracao"));
        }

        [Fact]
        public void ConfiguracaoCorrenteLeEGravaPeloRepositorio()
        {
            CriarTabelaAntiga();

            Assert.Null(Configuracao.Corrente.NomeContato);
            Assert.Equal(0, Configuracao.Corrente.Idioma);

            Configuracao.Corrente.AdicionarOuAtualizarParametrosChamado("Bruno", "bruno@sul.example", "11 5555-0199");
            using (var repositorio = new ConfiguracaoRepositorio())
            {
                Assert.Equal("bruno@sul.example", repositorio.Obter().Email);
                repositorio.AdicionarOuAtualizarProxy("proxy.sul.example", "8080", null, null);
                repositorio.AdicionarOuAtualizarToken("tk-sul");
            }

            var corrente = Configuracao.Corrente;
            Assert.Equal("Bruno", corrente.NomeContato);
            Assert.Equal("11 5555-0199", corrente.Telefone);
            Assert.Equal("proxy.sul.example", corrente.ProxyEndereco);
            Assert.Equal("8080", corrente.ProxyPorta);
            Assert.Null(corrente.ProxyUsuario);
            Assert.Equal("tk-sul", corrente.Token);

            corrente.AdicionarOuAtualizarParametrosChamado("Bruno Lima", "bruno@sul.example", "11 5555-0199");
            Assert.Equal("Bruno Lima", corrente.NomeContato);
            Assert.Equal("Bruno Lima", Configuracao.Corrente.NomeContato);
            using (var banco = new BancoTeste())
                Assert.Equal("1", banco.Valor("SELECT COUNT(*) FROM configuracao"));
        }
    }
}
