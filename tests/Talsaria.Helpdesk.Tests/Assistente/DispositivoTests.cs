using System;
using Talsaria.Helpdesk.Agente.Assistente;
using Talsaria.Helpdesk.Dominio.Repositorio;
using Talsaria.Helpdesk.Infraestrutura.Sistema;
using Talsaria.Helpdesk.Model;
using Talsaria.Helpdesk.Tests.Dominio;
using Xunit;

namespace Talsaria.Helpdesk.Tests.Assistente
{
    [Collection("Banco")]
    public class DispositivoTests
    {
        [Fact]
        public void BuscaInformacoesPreencheOCadastroComEstaMaquina()
        {
            using (var banco = new BancoTeste())
            {
                banco.Executar("DROP TABLE IF EXISTS configuracao");
                banco.Executar("CREATE TABLE configuracao (nome_cliente TEXT, nome_contato TEXT, email TEXT, telefone TEXT, id_empresa INTEGER, id_cliente INTEGER, url_logo TEXT, token TEXT)");
            }
            using (var repositorio = new ConfiguracaoRepositorio())
                repositorio.AdicionarOuAtualizarProxy("proxy.norte.example", "3128", null, null);

            DispositivoInstalacao dispositivo = new Agente.Assistente.Dispositivo().BuscaInformacoes();

            Assert.Equal(Environment.MachineName, dispositivo.hostname);
            Assert.Equal(Sistema.ObterEnderecoFisico(), dispositivo.macaddres);
            Assert.NotEmpty(dispositivo.macaddres);
            Assert.Equal(Sistema.ObterIpInterno(), dispositivo.ip_interno);
            Assert.Equal(Environment.UserName, dispositivo.usuario_logado);
            Assert.EndsWith(" GB", dispositivo.mobile_storage_interno_total);
            Assert.NotEqual("0 GB", dispositivo.mobile_storage_interno_total);
            Assert.Equal(TipoAgent.Assistente, dispositivo.tipo_agent_id);
            Assert.True(dispositivo.is_agent);
            Assert.Equal("proxy.norte.example", dispositivo.proxy_endereco);
            Assert.Equal("3128", dispositivo.proxy_porta);
        }
    }
}
