/*
 * Holds an id, display name and link for one downloadable file.
 */
namespace Talsaria.Helpdesk.Model
{
    public class ArquivoDownload
    {
        public string id { get; set; }
        public string nome { get; set; }
        public string link { get; set; }
    }
}
