namespace Talsaria.Helpdesk.Model
{
    /// <summary>
    /// An installed program: descricao is its name, and the install date is kept as text.
    /// </summary>
    public class Programa
    {
        public string descricao { get; set; }
        public string versao { get; set; }
        public string empresa { get; set; }
        public string dataInstalacao { get; set; }
        public string localInstalacao { get; set; }
        public string uninstalString { get; set; }
        public string chaveRegistro { get; set; }
        public string key_licenca { get; set; }
        public string chave_parcial { get; set; }
    }
}
