/*
 * Peripheral record with a nullable long type code and three strings.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class PerifericoDispositivo
{
    public long? TipoId { get; set; }
    public string Nome { get; set; }
    public string Fabricante { get; set; }
    public string Modelo { get; set; }
}
