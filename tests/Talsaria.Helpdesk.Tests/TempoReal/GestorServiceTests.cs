using System;
using System.IO;
using Talsaria.Helpdesk.Agente.TempoReal.Tarefas;
using Talsaria.Helpdesk.Infraestrutura;
using Xunit;

namespace Talsaria.Helpdesk.Tests.TempoReal
{
    [Collection("Banco")]
    public class GestorServiceTests
    {
        /// <summary>
        /// Mono has no service manager here: the check of the partner service fails, the failure
        /// goes to the log and the task goes on.
        /// </summary>
        [Fact]
        public void SemGerenciadorDeServicosAFalhaFicaNoLog()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "talsaria-log-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            try
            {
                Logger.Inicializar("Talsaria.Helpdesk.Agente.TempoReal", "Application", pasta, "temporeal.log", 5120);

                var tarefa = new GestorService();
                tarefa.Executar();
                tarefa.Parar();

                string conteudo = File.ReadAllText(Path.Combine(pasta, "temporeal.log"));
                Assert.Contains("ERROR", conteudo);
                Assert.Contains("ServicoWindows.IniciaSeParado", conteudo);
                Assert.Contains("GestorService.Executar", conteudo);
            }
            finally
            {
                Directory.Delete(pasta, true);
            }
        }
    }
}
