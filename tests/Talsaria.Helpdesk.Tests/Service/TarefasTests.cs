using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using Talsaria.Helpdesk.Agente.Service.Tarefas;
using Talsaria.Helpdesk.Dominio.Repositorio;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Tests.Dominio;
using Xunit;

namespace Talsaria.Helpdesk.Tests.Service
{
    [Collection("Banco")]
    public class TarefasTests
    {
        /// <summary>
        /// One pass of the service's tasks, as its Program makes them.
        /// </summary>
        public class Passagem : MarshalByRefObject
        {
            public void Executar()
            {
                var tarefas = new List<ITarefa> { new GestorTempoReal(), new MonitorProcessamento(), new MonitorMemoriaRAM(), new MonitorEspacoDisco(), new MonitorTemperatura() };
                foreach (var tarefa in tarefas)
                    tarefa.Executar();
                foreach (var tarefa in tarefas)
                    tarefa.Parar();
            }
        }

        /// <summary>
        /// Two disk readings 1.5 s apart.
        /// </summary>
        public class DuasLeiturasDeDisco : MarshalByRefObject
        {
            public void Executar()
            {
                var monitor = new MonitorEspacoDisco();
                monitor.Executar();
                Thread.Sleep(1500);
                monitor.Executar();
            }
        }

        [Fact]
        public void TarefasEnviamOsLogsDeMonitoramentoDestaMaquina()
        {
            // The device token the stand-in knows from its seed.
            using (var banco = new BancoTeste())
            {
                banco.Executar("DROP TABLE IF EXISTS configuracao");
                banco.Executar("CREATE TABLE configuracao (nome_cliente TEXT, nome_contato TEXT, email TEXT, telefone TEXT, id_empresa INTEGER, id_cliente INTEGER, url_logo TEXT, token TEXT)");
                banco.Executar("INSERT INTO configuracao (token) VALUES ('dispositivo-exemplo-0100')");
            }

            using (var servidor = new ServidorHelpdesk())
            {
                servidor.CriarComHostAgente<Passagem>().Executar();

                var recebidos = servidor.Recebidos("api/monitoramento-dispositivo", "POST");
                Assert.All(recebidos, x => Assert.Equal("dispositivo-exemplo-0100", (string)x["token"]));
                var logs = recebidos.SelectMany(x => x["body"]["logs"]).ToList();

                // Without WMI or sensors here, the processor counter and the disks are what this
                // machine reports.
                var processador = Assert.Single(logs, x => (int)x["tipo_monitoramento"] == 1);
                Assert.InRange((double)processador["total_porcentagem_utilizado"], 0, 100);
                var raiz = Assert.Single(logs, x => (int)x["tipo_monitoramento"] == 3 && (string)x["disco_nome"] == "/");
                Assert.True((double)raiz["total_espaco_utilizado"] > 0);
            }
        }

        [Fact]
        public void ODiscoELidoDeNovoNoIntervaloConfigurado()
        {
            // The repository creates its table.
            new ConfiguracaoMonitoramentoRepositorio();
            using (var banco = new BancoTeste())
            {
                banco.Executar("DELETE FROM configuracao_monitoramento");
                banco.Executar("INSERT INTO configuracao_monitoramento (tipo_monitoramento_id, valor_inicial) VALUES (3, 1)");
                banco.Executar("INSERT INTO configuracao (token) SELECT 'dispositivo-exemplo-0100' WHERE NOT EXISTS (SELECT 1 FROM configuracao)");
            }

            try
            {
                using (var servidor = new ServidorHelpdesk())
                {
                    servidor.CriarComHostAgente<DuasLeiturasDeDisco>().Executar();

                    var logs = servidor.Recebidos("api/monitoramento-dispositivo", "POST").SelectMany(x => x["body"]["logs"]);
                    Assert.Equal(2, logs.Count(x => (int)x["tipo_monitoramento"] == 3 && (string)x["disco_nome"] == "/"));
                }
            }
            finally
            {
                using (var banco = new BancoTeste())
                    banco.Executar("DELETE FROM configuracao_monitoramento");
            }
        }
    }
}
