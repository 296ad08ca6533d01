namespace Talsaria.Helpdesk.Agente.Data.Utils;

/// <summary>
/// Shared flag read by the mappings: while the database is being migrated every column is mapped
/// without asking the database whether it exists yet.
/// </summary>
public interface IMigrationStatus
{
    bool IsMigrating { get; set; }
}
