/*
 * Holds a script's string id, description, body text and extension type as TipoExtensaoScript.
 */
namespace Talsaria.Helpdesk.Model
{
    public class Script
    {
        public string id { get; set; }
        public string descricao { get; set; }
        public string script { get; set; }
        public TipoExtensaoScript ExtencaoScript { get; set; }
    }
}
