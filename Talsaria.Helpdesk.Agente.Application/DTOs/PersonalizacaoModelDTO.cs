/*
 * Holds appearance and connectivity settings: a header colour, online and offline icon links, and
 * flags with values for QR code display, ping with its interval, and real-time and websocket URLs.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Application.DTOs
{
  [ExcludeFromCodeCoverage]
  public class PersonalizacaoModelDTO
  {
    public int id { get; set; }
    public string header_cor { get; set; }
    public string link_icone_online { get; set; }
    public string link_icone_offline { get; set; }
    public bool visualiza_qrcode { get; set; }
    public bool executa_ping { get; set; }
    public string url_temporeal { get; set; }
    public bool utiliza_websocket { get; set; }
    public int tempo_ping { get; set; }
    public string url_websocket { get; set; }

  }
}
