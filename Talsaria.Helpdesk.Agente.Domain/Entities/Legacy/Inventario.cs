/*
 * Inventory record with a non-nullable long Id and a string Data.
 */
using System.Diagnostics.CodeAnalysis;

namespace Talsaria.Helpdesk.Agente.Domain.Entities.Legacy;

[ExcludeFromCodeCoverage]
public class Inventario
{
    public string Data { get; set; }
    public long Id { get; set; }
}
