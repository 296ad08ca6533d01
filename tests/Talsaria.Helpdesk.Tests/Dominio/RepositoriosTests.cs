using System.Linq;
using Talsaria.Helpdesk.Dominio.Repositorio;
using Talsaria.Helpdesk.Model;
using Xunit;

namespace Talsaria.Helpdesk.Tests.Dominio
{
    [Collection("Banco")]
    public class RepositoriosTests
    {
        [Fact]
        public void InformacoesDispositivoAntigoGanhaAsColunasNovas()
        {
            using (var banco = new BancoTeste())
            {
                banco.Executar("DROP TABLE IF EXISTS informacoes_dispositivo");
                banco.Executar("CREATE TABLE informacoes_dispositivo ( id INTEGER, hostname TEXT, ip_interno TEXT, ip_externo TEXT, sistema_operacional TEXT, sistema_operacional_licenca TEXT, sistema_operacional_servicepack TEXT, ram_total TEXT, versao_client TEXT, mobile_storage_interno_total TEXT, macaddres TEXT, cpu_usage TEXT, ram_usage TEXT, processador TEXT, temperatura_cpu TEXT, teamviewer_id TEXT, dominio TEXT, placa_mae TEXT, placa_mae_serial TEXT, gps_latitude TEXT, gps_longitude TEXT, usuario_logado TEXT, total_processadores TEXT, arquitetura_sistema_operacional TEXT )");
                banco.Executar("INSERT INTO informacoes_dispositivo (hostname, total_processadores) VALUES ('estacao-antiga', '4')");
            }

            using (var repositorio = new InformacoesDispositivoRepositorio())
            {
                var antiga = Assert.Single(repositorio.Listar());
                Assert.Equal("estacao-antiga", antiga.hostname);
                Assert.Equal(4, antiga.total_processadores);
                Assert.Null(antiga.mascara);
                Assert.False(antiga.is_notebook);

                Assert.True(repositorio.AtualizarOuAdicionar(new Inventario
                {
                    hostname = "estacao-01",
                    total_processadores = 8,
                    mascara = "255.255.255.0",
                    mobile_storage_interno_disponivel = "120 GB",
                    tipo_agent_id = TipoAgent.Assistente,
                    is_notebook = true,
                    firewall_ativo = true
                }));

                var atual = Assert.Single(repositorio.Listar());
                Assert.Equal("estacao-01", atual.hostname);
                Assert.Equal(8, atual.total_processadores);
                Assert.Equal("255.255.255.0", atual.mascara);
                Assert.Equal("120 GB", atual.mobile_storage_interno_disponivel);
                Assert.Equal(TipoAgent.Assistente, atual.tipo_agent_id);
                Assert.True(atual.is_notebook);
                Assert.True(atual.firewall_ativo);
                Assert.False(atual.update_ativo);
            }
        }

        [Fact]
        public void EventosFicamAteSeremEnviados()
        {
            using (var banco = new BancoTeste())
                banco.Executar("DROP TABLE IF EXISTS event_log");

            using (var repositorio = new EventLogRepositorio())
            {
                Assert.True(repositorio.Adicionar(new EventLogInfo { Id = 41, RecordId = 9001, Data = "20240301100000", Source = "Kernel-Power", Mensagem = "desligamento inesperado" }));
                Assert.True(repositorio.Adicionar(new EventLogInfo { Id = 41, RecordId = 9002, Data = "20240302100000", Source = "Kernel-Power", Mensagem = "desligamento inesperado" }));

                Assert.True(repositorio.AtualizarEnvio(9001));
                Assert.False(repositorio.AtualizarEnvio(41));
                Assert.Equal(new[] { true, false }, repositorio.Listar().Select(x => x.Enviado));

                repositorio.ExcluirEnviados();
                var restante = Assert.Single(repositorio.Listar());
                Assert.Equal(9002, restante.RecordId);
                Assert.Equal(41, restante.Id);
                Assert.Equal("20240302100000", restante.Data);
                Assert.False(restante.Enviado);
            }
        }
    }
}
