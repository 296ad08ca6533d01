/*
 * Holds a settable flag, initially true, telling whether migration is in progress.
 */
namespace Talsaria.Helpdesk.Agente.Data.Utils;
using System.Diagnostics.CodeAnalysis;

[ExcludeFromCodeCoverage]
public class MigrationStatus : IMigrationStatus
{
    public bool IsMigrating { get; set; } = true;
}
