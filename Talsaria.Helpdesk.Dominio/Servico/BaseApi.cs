using Newtonsoft.Json;
using System;
using System.Configuration;
using System.IO;
using System.Net.Http;
using System.Text;
using Talsaria.Helpdesk.Infraestrutura.Log;
using Talsaria.Helpdesk.Infraestrutura.Web;
using Talsaria.Helpdesk.Model;

namespace Talsaria.Helpdesk.Dominio.Servico
{
    /// <summary>
    /// Base of the clients of the helpdesk server. Paths are relative to the base address and the
    /// optional parameters are a ready query string, such as "tipo_alerta_id=4". Bodies go out and
    /// replies come back as JSON; the device token goes in the Token header. A reply outside 2xx
    /// throws HttpRequestException.
    /// </summary>
    public abstract class BaseApi
    {
        protected static readonly ILoggerWrapper _log = LoggerFactory.LogFunc();

        // One client for the whole program; requests take the proxy set through Proxy.Configurar.
        private static readonly HttpClient _cliente = new HttpClient();

        private readonly string _endereco;
        private readonly string _token;

        /// <summary>
        /// The agent's server, from the host_agente app setting, with the token this device got at
        /// installation.
        /// </summary>
        protected BaseApi() : this(ConfigurationManager.AppSettings["host_agente"], Configuracao.Corrente.Token)
        {
        }

        /// <summary>
        /// A null address fails on the first request; a null token sends no Token header.
        /// </summary>
        protected BaseApi(string endereco, string token)
        {
            _endereco = endereco;
            _token = token;

            var configuracao = Configuracao.Corrente;
            if (!string.IsNullOrEmpty(configuracao.ProxyEndereco))
            {
                Proxy.Configurar(new ConfiguracaoProxyModel()
                {
                    ProxyEndereco = configuracao.ProxyEndereco, ProxyPorta = configuracao.ProxyPorta,
                    ProxyUsuario = configuracao.ProxyUsuario, ProxySenha = configuracao.ProxySenha
                });
            }
        }

        protected T Get<T>(string caminho, string parametros = null)
        {
            return Ler<T>(Enviar(HttpMethod.Get, caminho, parametros, null));
        }

        protected T Post<T>(string caminho, string parametros, object corpo)
        {
            return Ler<T>(Enviar(HttpMethod.Post, caminho, parametros, Json(corpo)));
        }

        protected T Put<T>(string caminho, string parametros, object corpo)
        {
            return Ler<T>(Enviar(HttpMethod.Put, caminho, parametros, Json(corpo)));
        }

        protected T Delete<T>(string caminho, string parametros)
        {
            return Ler<T>(Enviar(HttpMethod.Delete, caminho, parametros, null));
        }

        /// <summary>
        /// The reply's text as it came, without reading it as JSON.
        /// </summary>
        protected string GetString(string caminho, string parametros = null)
        {
            return Encoding.UTF8.GetString(Enviar(HttpMethod.Get, caminho, parametros, null));
        }

        protected byte[] GetBinario(string caminho)
        {
            return Enviar(HttpMethod.Get, caminho, null, null);
        }

        /// <summary>
        /// Sends the body as multipart/form-data: its JSON in the field nomeCampo and the file in the
        /// field "anexo", under the file's name.
        /// </summary>
        protected T PostArquivo<T>(string caminho, string nomeCampo, object corpo, string caminhoArquivo)
        {
            var conteudo = new MultipartFormDataContent();
            conteudo.Add(Json(corpo), nomeCampo);
            conteudo.Add(new ByteArrayContent(File.ReadAllBytes(caminhoArquivo)), "anexo", Path.GetFileName(caminhoArquivo));
            return Ler<T>(Enviar(HttpMethod.Post, caminho, null, conteudo));
        }

        private byte[] Enviar(HttpMethod metodo, string caminho, string parametros, HttpContent conteudo)
        {
            string url = _endereco.TrimEnd('/') + "/" + caminho + (string.IsNullOrEmpty(parametros) ? "" : "?" + parametros);
            _log.DebugFormat("{0} {1}", metodo, url);

            using (var requisicao = new HttpRequestMessage(metodo, url) { Content = conteudo })
            {
                if (!string.IsNullOrEmpty(_token))
                    requisicao.Headers.Add("Token", _token);

                using (var resposta = _cliente.SendAsync(requisicao).GetAwaiter().GetResult())
                {
                    resposta.EnsureSuccessStatusCode();
                    return resposta.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                }
            }
        }

        private static StringContent Json(object corpo)
        {
            return new StringContent(JsonConvert.SerializeObject(corpo), Encoding.UTF8, "application/json");
        }

        /// <summary>
        /// An empty reply reads as null (or the type's default).
        /// </summary>
        private static T Ler<T>(byte[] resposta)
        {
            return JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(resposta));
        }
    }
}
