/*
 * Client that reads the portal host from the host_portal app setting and fetches a chat widget
 * token as a plain string.
 */
using Talsaria.Helpdesk.Model.Enums;
using System.Configuration;

namespace Talsaria.Helpdesk.Dominio.Servico.Chat
{
    public class ChatApi : BaseApi
    {
        public ChatApi()
            : base(ConfigurationManager.AppSettings["host_portal"], null)
        {
            
        }

        public string ObterTokenWidget()
        {
            return GetString("api/chat/widget", null);
        }
    }
}
