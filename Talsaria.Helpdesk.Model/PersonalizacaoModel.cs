/*
 * Appearance and connectivity settings. It covers header color, online and offline icon links and
 * QR code visibility. It also covers a ping switch with its interval, a real-time URL, and a
 * websocket switch with its URL.
 */
namespace Talsaria.Helpdesk.Model
{
    public class PersonalizacaoModel
    {
        public int id { get; set; }
        public string header_cor { get; set; }
        public string link_icone_online { get; set; }
        public string link_icone_offline { get; set; }
        public bool visualiza_qrcode { get; set; }
        public bool executa_ping { get; set; }
        public string url_temporeal { get; set; }
        public bool utiliza_websocket { get; set; }
        /// <summary>
        /// Only meaningful when executa_ping is true; the unit is not stated here.
        /// </summary>
        public int tempo_ping { get; set; }
        public string url_websocket { get; set; }
    }
}
