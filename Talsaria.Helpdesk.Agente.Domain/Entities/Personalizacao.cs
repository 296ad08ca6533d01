/*
 * Holds display and connectivity settings: the header colour, the online and offline icon links,
 * the QR code and ping flags, the ping interval, and the real-time and WebSocket URLs. It has no
 * constructor or checks of its own, so every value arrives through public setters. Equals compares
 * all nine settings after the base check, and GetHashCode mixes the same nine.
 */
using Talsaria.Helpdesk.Agente.Domain.Validation;
using Talsaria.Helpdesk.Agente.Linguagem;
using System;

namespace Talsaria.Helpdesk.Agente.Domain.Entities
{
  public class Personalizacao : BaseEntity<Personalizacao>
  {
    public string HeaderCor { get; set; }
    public string LinkIconeOnline { get; set; }
    public string LinkIconeOffline { get; set; }
    public bool VisualizaQrCode { get; set; }
    public bool ExecutaPing { get; set; }

    public string UrlTempoReal { get; set; }
    public bool UtilizaWebSocket { get; set; }

    /// <summary>
    /// Stored as a plain int, with no range enforced here.
    /// </summary>
    public int TempoPing { get; set; }

    public string UrlWebSocket { get; set; }

    public override bool Equals(Personalizacao? personalizacao)
    {
      bool retorno = false;

      // The settings are compared only once base.Equals accepts; the string fields use ordinal,
      // case-sensitive equality.
      if (base.Equals(personalizacao))
      {
        if (this.HeaderCor == personalizacao.HeaderCor &&
            this.LinkIconeOnline == personalizacao.LinkIconeOnline &&
            this.LinkIconeOffline == personalizacao.LinkIconeOffline &&
            this.VisualizaQrCode == personalizacao.VisualizaQrCode &&
            this.ExecutaPing == personalizacao.ExecutaPing &&
            this.UrlTempoReal == personalizacao.UrlTempoReal &&
            this.UtilizaWebSocket == personalizacao.UtilizaWebSocket &&
            this.TempoPing == personalizacao.TempoPing &&
            this.UrlWebSocket == personalizacao.UrlWebSocket)
        {
          retorno = true;
        }
      }

      return retorno;
    }
    public override int GetHashCode()
    {
      var hashCode = new HashCode();

      hashCode.Add(base.GetHashCode());
      hashCode.Add(HeaderCor);
      hashCode.Add(LinkIconeOnline);
      hashCode.Add(LinkIconeOffline);
      hashCode.Add(VisualizaQrCode);
      hashCode.Add(ExecutaPing);
      hashCode.Add(UrlTempoReal);
      hashCode.Add(UtilizaWebSocket);
      hashCode.Add(TempoPing);
      hashCode.Add(UrlWebSocket);

      return hashCode.ToHashCode();
    }
  }
}
