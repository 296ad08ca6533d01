using Talsaria.Helpdesk.Model.Enums;

namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// A monitored service with the action taken when it stops, as the server sends it in the
    /// device triggers.
    /// </summary>
    public class ParametroMonitoramento
    {
        public int id { get; set; }
        public string servico_nome { get; set; }
        public GatilhoAcao gatilho_acao_padrao_id { get; set; }
        public int? tecnico_id { get; set; }
        public int? categoria_primaria_id { get; set; }
        public int? categoria_secundaria_id { get; set; }
        public string script { get; set; }
        public TipoExtensaoScript? script_extensao { get; set; }
        public string email_envio { get; set; }
    }
}
