/*
 * Device summary record. Id is the only non-nullable member, and the Tipo and PlacaMae members are
 * nullable long.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class Dispositivo
{
    public string Nome { get; set; }
    public string MemoriaRam { get; set; }
    public long? Tipo { get; set; }
    public string Processador { get; set; }
    public long? PlacaMae { get; set; }
    public string NumeroSerialPlacaMae { get; set; }
    public long Id { get; set; }
    public string Papel { get; set; }
}
