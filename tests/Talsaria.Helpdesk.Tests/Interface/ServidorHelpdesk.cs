using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Talsaria.Helpdesk.Dominio.Repositorio;
using Talsaria.Helpdesk.Tests.Dominio;

namespace Talsaria.Helpdesk.Tests.Interface
{
    /// <summary>
    /// The stand-in helpdesk server (stubs/HelpdeskServer, fresh from its seed) on the port of
    /// host_agente in the tests' App.config, and this device configured with the seed's device
    /// token and contact. Stopped when the test class ends.
    /// </summary>
    public sealed class ServidorHelpdesk : IDisposable
    {
        public const string TokenDispositivo = "dispositivo-exemplo-0100";

        private readonly Process _processo;

        public ServidorHelpdesk()
        {
            var endereco = new Uri(ConfigurationManager.AppSettings["host_agente"]);
            var listener = new TcpListener(IPAddress.Loopback, endereco.Port);
            listener.Start();
            listener.Stop();

            var raiz = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(raiz, "Talsaria.Helpdesk.sln")))
                raiz = Path.GetDirectoryName(raiz.TrimEnd(Path.DirectorySeparatorChar));

            var servidor = Path.Combine(raiz, "stubs", "HelpdeskServer", "bin", "Debug", "net10.0", "HelpdeskServer.dll");
            _processo = Process.Start(new ProcessStartInfo("dotnet", $"\"{servidor}\" --port {endereco.Port}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            _processo.OutputDataReceived += (s, e) => { };
            _processo.ErrorDataReceived += (s, e) => { };
            _processo.BeginOutputReadLine();
            _processo.BeginErrorReadLine();
            EsperarResposta(endereco);

            using (var banco = new BancoTeste())
                banco.Executar("DELETE FROM configuracao");
            using (var repositorio = new ConfiguracaoRepositorio())
            {
                repositorio.AdicionarOuAtualizarToken(TokenDispositivo);
                repositorio.AdicionarOuAtualizarNomeCliente("Cliente Exemplo");
                repositorio.AdicionarOuAtualizarChamado("Ana Souza", "ana@exemplo.example", "11 5555-0100");
            }
        }

        private void EsperarResposta(Uri endereco)
        {
            for (var tentativa = 0; tentativa < 100; tentativa++)
            {
                if (_processo.HasExited)
                    throw new InvalidOperationException("The stand-in helpdesk server stopped at start (exit code " + _processo.ExitCode + ").");
                try
                {
                    using (new WebClient().OpenRead(endereco)) { }
                    return;
                }
                catch (WebException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new TimeoutException("The stand-in helpdesk server did not answer on " + endereco);
        }

        public void Dispose()
        {
            if (!_processo.HasExited)
                _processo.Kill();
            _processo.WaitForExit(5000);
            _processo.Dispose();
        }
    }
}
