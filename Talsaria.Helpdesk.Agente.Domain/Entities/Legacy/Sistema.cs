/*
 * Operating-system or software record. Id is non-nullable and Tipo is nullable long.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class Sistema
{
    public string Nome { get; set; }
    public string Licenca { get; set; }
    public string Versao { get; set; }
    public long? Tipo { get; set; }
    public long Id { get; set; }
}
