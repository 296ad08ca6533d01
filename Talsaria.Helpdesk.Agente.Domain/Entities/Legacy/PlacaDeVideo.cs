/*
 * Video-adapter record. Memory, architecture, refresh-rate and color-depth values are nullable
 * long, while identifiers, drivers, dates and resolution are strings.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class PlacaDeVideo
{
    public string Nome { get; set; }
    public string IdDispositivo { get; set; }
    public string ProcessadorVideo { get; set; }
    public long? MemoriaRam { get; set; }
    public string TipoDac { get; set; }
    public string DriversInstalados { get; set; }
    public string VersaoDriver { get; set; }
    public string DataDriver { get; set; }
    public long? ArquiteturaVideo { get; set; }
    /// <summary>
    /// The three refresh-rate members are independent nullable values. Nothing here keeps minimum ≤
    /// current ≤ maximum.
    /// </summary>
    public long? TaxaAtualizacaoMaxima { get; set; }
    public long? TaxaAtualizacaoMinima { get; set; }
    public long? TaxaAtualizacaoAtual { get; set; }
    public long? BitsPorPixel { get; set; }
    public string IdInstanciaDispositivo { get; set; }
    public string Fabricante { get; set; }
    public string Resolucao { get; set; }
}
