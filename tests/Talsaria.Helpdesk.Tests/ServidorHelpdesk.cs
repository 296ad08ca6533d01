using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;

namespace Talsaria.Helpdesk.Tests
{
    /// <summary>
    /// The stand-in helpdesk server (stubs/HelpdeskServer, net10.0) run as a child process on a
    /// free port of 127.0.0.1. Dispose stops it.
    /// </summary>
    internal sealed class ServidorHelpdesk : IDisposable
    {
        private readonly Process _processo;
        private AppDomain _dominio;
        private string _arquivoConfiguracao;

        public string Endereco { get; }

        public ServidorHelpdesk()
        {
            int porta = PortaLivre();
            Endereco = "http://127.0.0.1:" + porta + "/";

            string programa = Path.Combine(PastaRepositorio(), "stubs", "HelpdeskServer", "bin", "Debug", "net10.0", "HelpdeskServer.dll");
            _processo = Process.Start(new ProcessStartInfo("dotnet", "\"" + programa + "\" --port " + porta)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Read and dropped, so a full pipe never blocks the server.
            _processo.OutputDataReceived += (sender, e) => { };
            _processo.ErrorDataReceived += (sender, e) => { };
            _processo.BeginOutputReadLine();
            _processo.BeginErrorReadLine();

            EsperarResposta();
        }

        /// <summary>
        /// Creates T in an application domain of its own whose .config file is this assembly's
        /// with host_agente set to the server's address, since the API clients read it from there.
        /// </summary>
        public T CriarComHostAgente<T>() where T : MarshalByRefObject
        {
            var documento = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            var configuracoes = documento.Root.Element("appSettings");
            if (configuracoes == null)
                documento.Root.AddFirst(configuracoes = new XElement("appSettings"));
            configuracoes.Add(new XElement("add", new XAttribute("key", "host_agente"), new XAttribute("value", Endereco)));

            _arquivoConfiguracao = Path.GetTempFileName();
            documento.Save(_arquivoConfiguracao);

            _dominio = AppDomain.CreateDomain("host_agente", null, new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = _arquivoConfiguracao
            });
            return (T)_dominio.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
        }

        /// <summary>
        /// What the server received on the route with the method, as its test route lists it.
        /// </summary>
        public JArray Recebidos(string rota, string metodo)
        {
            using (var cliente = new WebClient { Proxy = null })
            {
                return JArray.Parse(cliente.DownloadString(Endereco + "test/received?route=" + rota + "&method=" + metodo));
            }
        }

        public void Dispose()
        {
            if (_dominio != null)
                AppDomain.Unload(_dominio);
            if (_arquivoConfiguracao != null)
                File.Delete(_arquivoConfiguracao);

            if (!_processo.HasExited)
                _processo.Kill();
            _processo.WaitForExit();
            _processo.Dispose();
        }

        private void EsperarResposta()
        {
            var limite = DateTime.Now.AddSeconds(60);
            while (true)
            {
                try
                {
                    Recebidos("test", "GET");
                    return;
                }
                catch (WebException) when (DateTime.Now < limite && !_processo.HasExited)
                {
                    Thread.Sleep(250);
                }
            }
        }

        private static int PortaLivre()
        {
            var ouvinte = new TcpListener(IPAddress.Loopback, 0);
            ouvinte.Start();
            int porta = ((IPEndPoint)ouvinte.LocalEndpoint).Port;
            ouvinte.Stop();
            return porta;
        }

        private static string PastaRepositorio()
        {
            var pasta = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(pasta.FullName, "Talsaria.Helpdesk.sln")))
                pasta = pasta.Parent ?? throw new DirectoryNotFoundException("Talsaria.Helpdesk.sln");
            return pasta.FullName;
        }
    }
}
