/*
 * Holds one ini entry as section, property and content strings.
 */
namespace Talsaria.Helpdesk.Model
{
    public class VncIniFile
    {
        public string Sessao { get; set; }
        public string Propriedade { get; set; }
        public string Conteudo { get; set; }
    }
}
