using System;
using System.IO;
using System.Linq;
using Talsaria.Helpdesk.Infraestrutura;
using Talsaria.Helpdesk.Infraestrutura.Data;
using Talsaria.Helpdesk.Infraestrutura.Log;
using Xunit;

namespace Talsaria.Helpdesk.Tests.Infraestrutura
{
    [Collection("Banco")]
    public class LoggerTests
    {
        [Fact]
        public void LoggerGravaOArquivoDeLog()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "talsaria-log-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            try
            {
                Logger.Inicializar("Talsaria.Helpdesk.Tests", "Application", pasta, "teste.log", 5120);

                Logger.Corrente.Erro(new InvalidOperationException("falha ao abrir o chamado"));
                Logger.Corrente.Info("chamado 42 aberto");

                string conteudo = File.ReadAllText(Path.Combine(pasta, "teste.log"));
                Assert.Contains("ERROR", conteudo);
                Assert.Contains("falha ao abrir o chamado", conteudo);
                Assert.Contains("System.InvalidOperationException", conteudo);
                Assert.Contains("chamado 42 aberto", conteudo);
            }
            finally
            {
                Directory.Delete(pasta, true);
            }
        }

        [Fact]
        public void ErroEnviadoParaAPIFicaNaFilaDeLogs()
        {
            string marca = Guid.NewGuid().ToString("N");
            ILoggerWrapper log = LoggerFactory.LogFunc();

            log.Error("enviar " + marca);
            log.Error("local " + marca, false);
            log.Error("exceção " + marca, new ArgumentException("argumento inválido"));

            using (var repositorio = new LogRepositorio())
            {
                var mensagens = repositorio.Listar(-1).Select(x => x.Mensagem).Where(x => x.Contains(marca)).ToList();
                Assert.Equal(2, mensagens.Count);
                Assert.EndsWith("enviar " + marca, mensagens[0]);
                Assert.Contains("argumento inválido", mensagens[1]);
            }
        }
    }
}
