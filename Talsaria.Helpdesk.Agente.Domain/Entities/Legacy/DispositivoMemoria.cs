/*
 * Memory-module record whose seven members match those the memory comparer compares. Only TipoId
 * is numeric.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class DispositivoMemoria
{
    public long? TipoId { get; set; }
    public string Capacidade { get; set; }
    public string Fabricante { get; set; }
    public string Numero { get; set; }
    public string Local { get; set; }
    public string Serial { get; set; }
    public string Velocidade { get; set; }
}
