/*
 * Opens the helpdesk chat as a Chrome app window. It builds a user-identification URL from the
 * widget token, the chat address and the current Configuracao, finds Chrome through the registry,
 * and launches it. Executar handles a websocket event, always takes the current-user launch path,
 * and then plays a system sound.
 */
using Talsaria.Helpdesk.Infraestrutura.Log;
using Talsaria.Helpdesk.Infraestrutura.Sistema;
using Talsaria.Helpdesk.Model;
using System;
using System.Linq;
using System.Media;

namespace Talsaria.Helpdesk.Dominio.Chat
{
    public class Chat
    {
        private static readonly ILoggerWrapper _log = LoggerFactory.LogFunc();

        /// <summary>
        /// refreshToken is a new GUID on each call, so the URL differs every time; optional values
        /// are appended only when non-empty.
        /// </summary>
        private string MontarUrlChat(String token_widget, string url_chat, String chat_id)
        {
            var telefoneFormat = string.Empty;
            // Keeps digits only, e.g. "(12) 345-6789" becomes "123456789"; a phone number with no
            // digits becomes empty and is left out.
            if (!String.IsNullOrEmpty(Configuracao.Corrente.Telefone))
                telefoneFormat = new string(Configuracao.Corrente.Telefone.Where(char.IsDigit).ToArray());
            var url = url_chat + "/#/user-identification";
            url = $"{url}?token={token_widget}";
            url = $"{url}&origem=windows";
            url = $"{url}&refreshToken={Guid.NewGuid().ToString()}";
            var dispositivo = Configuracao.Corrente.Token;
            url = $"{url}&dispositivo={dispositivo}";
            if (!String.IsNullOrEmpty(Configuracao.Corrente.NomeContato))
                url = $"{url}&nome={Configuracao.Corrente.NomeContato}";
            if (!String.IsNullOrEmpty(Configuracao.Corrente.Email))
                url = $"{url}&email={Configuracao.Corrente.Email}";
            if (!string.IsNullOrEmpty(telefoneFormat))
                url = $"{url}&telefone={telefoneFormat}";
            if (!string.IsNullOrEmpty(chat_id))
                url = $"{url}&chat_id={chat_id}";
            // Removes every double quote, including those inside values, so the URL cannot break
            // the quoted --app argument built in IniciarChatChrome.
            url = url.Replace("\"", "");
            return url;
        }

        public bool IniciarChatChrome(String token_widget, string url_chat, string chat_id, Boolean is_servico)
        {
            var urlApp = MontarUrlChat(token_widget, url_chat, chat_id);
            // If Chrome's App Paths registry entry has no folder, the method returns false and
            // launches nothing.
            var path = Registro.ObterValor<string>("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\chrome.exe", "Path");
            if (string.IsNullOrEmpty(path))
                return false;

            _log.Debug("Iniciando chrome...");
            string executionPath = $"{path}/chrome.exe";
            string executionParam = $"--app=\"{urlApp}\"";

            if (is_servico)
            {
                ProcessExtensions.StartProcessAsCurrentUser(executionPath, $"{executionPath} {executionParam}", null, true);
            }
            else
            {
                string saida, erros;
                int codigoRetorno;
                Processo.ExecutarPrograma(executionPath, executionParam, out saida, out erros, out codigoRetorno);
                _log.Debug("Resultado => " + saida + ", Erros => " + erros);
            }

            // True only means a launch was attempted; the child process's outcome is not checked.
            return true;
        }

        public void Executar(EventoWebscoket evento, string url_chat)
        {
            try
            {
                // A false result for a missing Chrome is ignored, so the sound still plays; any
                // exception is logged and swallowed.
                IniciarChatChrome(evento.token_widget,url_chat, evento.chat_id, true);

                SystemSounds.Exclamation.Play();
            }
            catch (Exception e)
            {
                _log.Error(e, true);
            }
        }
    }
}
