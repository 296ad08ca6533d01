/*
 * Storage-drive record. Particoes is the only numeric member, and size and geometry counts such as
 * TotalCilindros and TotalSetores are strings that callers must parse.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class UnidadeArmazenamento
{
    public string Sid { get; set; }
    public string DataInstalacao { get; set; }
    public string TipoInterface { get; set; }
    public string Fabricante { get; set; }
    public string TipoMedia { get; set; }
    public string Modelo { get; set; }
    public string Nome { get; set; }
    public long? Particoes { get; set; }
    public string NumeroSerial { get; set; }
    public string Descricao { get; set; }
    public string NomeExibicao { get; set; }
    public string VersaoFirmware { get; set; }
    public string Tamanho { get; set; }
    public string Status { get; set; }
    public string NomeSistema { get; set; }
    public string TotalCilindros { get; set; }
    public string TotalSetores { get; set; }
    public string TotalTrilhas { get; set; }
    public string TrilhasPorCilindros { get; set; }
}
