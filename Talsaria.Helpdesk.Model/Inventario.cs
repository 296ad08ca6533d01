namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// Inventory of the device kept in informacoes_dispositivo; the lower-case names are the
    /// fields sent to the server, including the spelling of macaddres.
    /// </summary>
    public class Inventario
    {
        public string hostname { get; set; }
        public string ip_interno { get; set; }
        public string ip_externo { get; set; }
        public string dominio { get; set; }
        public string macaddres { get; set; }
        public string mascara { get; set; }
        public string sistema_operacional { get; set; }
        public string sistema_operacional_licenca { get; set; }
        public string sistema_operacional_servicepack { get; set; }
        public string sistema_operacional_versao_build { get; set; }
        public string sistema_operacional_disco { get; set; }
        public string numero_serial { get; set; }
        public string ram_total { get; set; }
        public string processador { get; set; }
        public string placa_mae { get; set; }
        public string placa_mae_serial { get; set; }
        public string placa_mae_product { get; set; }
        public string placa_mae_modelo { get; set; }
        public string modelo_notebook { get; set; }
        public string versao_client { get; set; }
        public string teamviewer_id { get; set; }
        public string usuario_logado { get; set; }
        public string arquitetura_sistema_operacional { get; set; }
        public string mobile_storage_interno_total { get; set; }
        public string mobile_storage_interno_utilizado { get; set; }
        public string mobile_storage_interno_disponivel { get; set; }
        public int total_processadores { get; set; }
        public int total_maximo_slots { get; set; }
        public TipoAgent tipo_agent_id { get; set; }
        public bool possui_antivirus { get; set; }
        public bool firewall_ativo { get; set; }
        public bool sistema_operacional_atualizado { get; set; }
        public bool update_ativo { get; set; }
        public bool is_notebook { get; set; }
    }
}
